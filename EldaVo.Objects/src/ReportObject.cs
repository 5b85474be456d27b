/*
 * Holds a report object's id, title, type and default size as plain read-write properties with no
 * validation.
 */
using System;

namespace EldaVo.Objects
{
    public class ReportObject : IReportObject
    {
        /// <summary>
        /// Starts as Guid.Empty and the strings as empty, so they are not null until set to null;
        /// the sizes start at 0.
        /// </summary>
        private Guid _ReportObjectID = Guid.Empty;
        private string _ReportObjectTitle = "";
        private string _ReportObjectType = "";
        /// <summary>
        /// No range is enforced; negative sizes are stored as given.
        /// </summary>
        private int _DefaultHeight;
        private int _DefaultWidth;

        public ReportObject() { }

        public Guid ReportObjectID
        {
            get { return _ReportObjectID; }
            set { _ReportObjectID = value; }
        }

        public string ReportObjectTitle
        {
            get { return _ReportObjectTitle; }
            set { _ReportObjectTitle = value; }
        }

        public string ReportObjectType
        {
            get { return _ReportObjectType; }
            set { _ReportObjectType = value; }
        }

        public int DefaultHeight
        {
            get { return _DefaultHeight; }
            set { _DefaultHeight = value; }
        }

        public int DefaultWidth
        {
            get { return _DefaultWidth; }
            set { _DefaultWidth = value; }
        }
    }
}
