/*
 * An ordered list of views whose description is rebuilt, as the view descriptions joined with " /
 * ", each time a view is added. Views enter only through the constructors. The two constructors
 * that take views notify the supplied listeners after the list and description are complete.
 * Equality compares view ids position by position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EldaVo.ObjectModel;
using System.ComponentModel;

namespace EldaVo.Objects
{
    [Serializable]
    public class ViewSequence: IViewSequence
    {
        #region Event Methods
        /// <summary>
        /// Does nothing when no listeners are given. Otherwise it calls them with this sequence as
        /// both the sender and the event payload.
        /// </summary>
        private void FireNewViewSequenceCreatedEvent(EventHandler<ViewSequenceCreatedEventArgs> viewSequenceCreatedListeners)
        {
            if (viewSequenceCreatedListeners != null)
            {
                viewSequenceCreatedListeners(this, new ViewSequenceCreatedEventArgs(this));
            }
        }
        #endregion

        #region Private Fields
        private string viewDescription;
        private List<IView> viewList = new List<IView>();
        #endregion

        #region Public Key Fields
        /// <summary>
        /// A public field, set here only by the bool constructor.
        /// </summary>
        public bool IsSystem;
        #endregion

        #region Constructors

        /// <summary>
        /// Empty sequence. Description and ToString stay null, because BuildViewDescription runs
        /// only when a view is added.
        /// </summary>
        public ViewSequence()
        {
        }

        public ViewSequence(bool isSystem)
        {
            this.IsSystem = isSystem;
        }

        /// <summary>
        /// Single-view form, which ViewCollection uses for its default sequence.
        /// </summary>
        public ViewSequence(IView view, EventHandler<ViewSequenceCreatedEventArgs> viewSequenceCreatedListeners)
        {
            AddView(view);
            FireNewViewSequenceCreatedEvent(viewSequenceCreatedListeners);
        }

        public ViewSequence(IEnumerable<IView> viewList, EventHandler<ViewSequenceCreatedEventArgs> viewSequenceCreatedListeners)
        {
            // Each AddView rebuilds the whole description, so n views cause n rebuilds.
            foreach (IView view in viewList)
            {
                AddView(view);
            }

            FireNewViewSequenceCreatedEvent(viewSequenceCreatedListeners);
        }
        #endregion

        #region Public Methods
        public bool ContainsView(ItemKey viewId)
        {
            // Every entry must be a View: foreach casts each IView to View and throws
            // InvalidCastException for any other type.
            foreach (View view in viewList)
            {
                if (view.Id == viewId)
                {
                    return true;
                }
            }

            return false;
        }

        public IView GetView(int index)
        {
            // The index is zero-based; an index outside 0 to ViewCount-1 makes List throw
            // ArgumentOutOfRangeException.
            return viewList[index];
        }

        #endregion

        #region Public Properties
        public string Description
        { 
            get { return viewDescription; }
        }

        public IEnumerable<IView> ViewList
        {
            // Returns the internal list itself, not a copy.
            get { return viewList; }
        }

        public int ViewCount
        {
            get { return this.viewList.Count; }
        }

        #endregion

        #region AddView
        private void AddView(IView view)
        {
            viewList.Add(view);
            BuildViewDescription();
        }
        #endregion

        #region Build Description
        internal void BuildViewDescription()
        {
            if (this.viewList.Count == 0)
            {
                // With no views, the description becomes "None".
                viewDescription = "None";
                return;
            }

            // Example: views described "Sideline" and "End Zone" give "Sideline / End Zone".
            this.viewDescription = this.viewList[0].ViewDescription;
            for (int x = 1; x < this.viewList.Count; x++)
            {
                viewDescription += " / " + this.viewList[x].ViewDescription;
            }
        }
        #endregion

        #region ToString()
        public override string ToString()
        {
            return viewDescription;
        }
        #endregion

        #region Equals
        public override bool Equals(object obj)
        {
            ViewSequence viewSequence = obj as ViewSequence;
            // Any object that is not a ViewSequence is compared by reference through the base
            // implementation.
            if (viewSequence == null) return base.Equals(obj);

            if (viewList.Count != viewSequence.viewList.Count) return false;

            // Order matters: the same views in a different order are not equal.
            for (int x = 0; x < viewList.Count; x++)
            {
                if (viewList[x].Id != viewSequence.viewList[x].Id)
                {
                    return false;
                }
            }

            return true;
        }
        #endregion

        #region GetHashCode
        public override int GetHashCode()
        {
            // Uses the default identity-based hash.
            return base.GetHashCode();
        }
        #endregion
    }
}
