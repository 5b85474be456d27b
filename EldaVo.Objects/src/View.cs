/*
 * Immutable view record holding an id, description, system flag, view type, sequence number and
 * inactive flag, all set only through the constructors. Equality and hashing go by Id alone, so
 * any two IView objects with the same id compare equal. The static GetViewTypesForActiveSport
 * builds the view types offered for the sport currently held in SportContextInstance.
 */
using System;
using System.Collections.Generic;
using EldaVo.ObjectModel;

namespace EldaVo.Objects
{
    [Serializable]
    public class View : IView
    {
        private ItemKey id;
        private string viewDescription;
        private bool isSystem;
        private ViewTypeEnum viewType;
        private int sequence;
        private bool inactive;

        /// <summary>
        /// Short form. The remaining fields keep their defaults: false, the zero value of
        /// ViewTypeEnum, and 0.
        /// </summary>
        public View(ItemKey id, string viewDescription)
        {
            this.id = id;
            this.viewDescription = viewDescription;
        }

        public View(ItemKey id, string viewDescription, bool isSystem, ViewTypeEnum viewType, int sequence, bool inactive): 
            this(id, viewDescription)
        {
            this.isSystem = isSystem;
            this.viewType = viewType;
            this.sequence = sequence;
            this.inactive = inactive;
        }

        public ItemKey Id
        {
            get { return id; }
        }

        public string ViewDescription
        {
            get { return viewDescription; }
        }

        public bool IsSystem
        {
            get { return isSystem; }
        }

        public ViewTypeEnum ViewType
        {
            get { return viewType; }
        }

        public int Sequence
        {
            get { return sequence; }
        }

        public bool Inactive
        {
            get { return inactive; }
        }

        public override bool Equals(object obj)
        {
            IView view = obj as IView;
            if (view == null) return false;

            // Description, flags and sequence are ignored, so views that differ only in those
            // count as equal.
            return (view.Id == Id);
        }

        public override int GetHashCode()
        {
            // Hashes the Id only, which keeps hashing consistent with Equals for use as dictionary
            // keys.
            return Id.GetHashCode();
        }

        public override string ToString()
        {
            return ViewDescription;
        }

        /// <summary>
        /// Example: Football yields SB, SL, EZ, RDR, MISC; Hockey yields PROG, OVHD, EZ, OPP, MISC;
        /// Baseball yields PROG, BATT, PITC, MISC.
        /// </summary>
        public static List<ViewTypeEnum> GetViewTypesForActiveSport()
        {
            List<ViewTypeEnum> list = new List<ViewTypeEnum>();

            if (SportContextInstance.Sport.SportType == SportType.Football)
            {
                list.Add(ViewTypeEnum.SB);
                list.Add(ViewTypeEnum.SL);
                list.Add(ViewTypeEnum.EZ);
                list.Add(ViewTypeEnum.RDR);
            }
            else if (SportContextInstance.Sport.SportType == SportType.Hockey)
            {
                list.Add(ViewTypeEnum.PROG);
                list.Add(ViewTypeEnum.OVHD);
                list.Add(ViewTypeEnum.EZ);
                list.Add(ViewTypeEnum.OPP);
            }
            else if (SportContextInstance.Sport.SportType == SportType.Baseball)
            {
                list.Add(ViewTypeEnum.PROG);
                list.Add(ViewTypeEnum.BATT);
                list.Add(ViewTypeEnum.PITC);
            }
            else if (SportContextInstance.Sport.SportType == SportType.Basketball)
            {
                list.Add(ViewTypeEnum.PROG);
            }

            // MISC is appended last for every sport, so a sport matched by no branch above gets a
            // list holding only MISC.
            list.Add(ViewTypeEnum.MISC);
            return list;
        }
    }
}
