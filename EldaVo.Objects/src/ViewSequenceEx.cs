/*
 * A named view sequence with an id, whose views are copied into its own list at construction and
 * handed out only through a read-only wrapper. Unlike ViewSequence, it builds no description and
 * does not override equality.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using EldaVo.ObjectModel;

namespace EldaVo.Objects
{
    [Serializable]
    public class ViewSequenceEx : IViewSequenceEx
    {
        private ItemKey id;
        private string viewSequenceName;
        private bool isSystem;

        private IList<IView> viewList = new List<IView>();

        /// <summary>
        /// Default state: an empty Guid id, the name "None", no views, and not a system sequence.
        /// </summary>
        public ViewSequenceEx()
        {
            id = new ItemKey(Guid.Empty);
            viewSequenceName = "None";
            isSystem = false;
        }

        public ViewSequenceEx(ItemKey id, string viewSequenceName, IList<IView> viewList, bool isSystem = false)
        {
            this.id = id;
            this.viewSequenceName = viewSequenceName;

            // A null list keeps the empty list. Otherwise the views are copied, so later changes
            // to the caller's list do not show here.
            SetViews(viewList);

            this.isSystem= isSystem;
        }

        public bool IsSystem
        {
            get { return isSystem; }
        }

        public ItemKey Id
        {
            get { return id; }
        }

        public string ViewSequenceName
        {
            get { return viewSequenceName; }
        }

        public IList<IView> ViewList
        {
            get
            {
                // Each read wraps the inner list anew; calling Add or Remove on the result throws
                // NotSupportedException.
                ReadOnlyCollection<IView> readOnlyViewList = new ReadOnlyCollection<IView>(viewList);

                return readOnlyViewList;
            }
        }

        private void SetViews(IList<IView> views)
        {
            if (views != null)
            {
                viewList.Clear();
                foreach (var view in views)
                {
                    this.viewList.Add(view);
                }
            }
        }

        public override string ToString()
        {
            return ViewSequenceName;
        }
    }
}
