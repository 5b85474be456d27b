/*
 * Describes a named situation with criteria text and a query string, stored as given.
 */
using System;

namespace EldaVo.Objects
{
	public class Situation : EldaVo.Objects.ISituation
    {
        /// <summary>
        /// The ID starts as Guid.Empty and each string starts empty rather than null, until a
        /// setter assigns null.
        /// </summary>
        private Guid _SituationID = Guid.Empty;
        private string _SituationName = "";
        private string _SituationCriteria = "";
        private string _SituationQueryString = "";

        public Situation()
        {
        }

		public Guid SituationID
		{
			get { return _SituationID; }
			set { _SituationID = value; }
		}

		public string SituationName
		{
			get { return _SituationName; }
			set { _SituationName = value; }
		}

		public string SituationCriteria
		{
			get { return _SituationCriteria; }
			set { _SituationCriteria = value; }
		}

		public string SituationQueryString
		{
			get { return _SituationQueryString; }
			set { _SituationQueryString = value; }
		}


    }
}
