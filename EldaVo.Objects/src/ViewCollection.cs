/*
 * Keeps every view by id in a dictionary filled from a GetAllViewsDelegate. It hands out named
 * views, falling back to a default view when a fixed key is not loaded. The default view is the
 * first dictionary entry, or a "Main View" placeholder that is created and stored when the
 * dictionary is empty. The default view sequence is built lazily from that view and cached until
 * ResetViews loads new views. Handlers in ViewSequenceCreatedListeners are passed to the sequence
 * when it is built, so they must be attached before DefaultViewSequence is first read.
 */
using System;
using System.Collections.Generic;
using EldaVo.ObjectModel;

namespace EldaVo.Objects
{
    public class ViewCollection
    {
        #region Dictionary Keys
        /// <summary>
        /// Fixed keys for the named views. A loaded view must carry the same id for the matching
        /// property to return it.
        /// </summary>
        private readonly ItemKey sideLineKey = new ItemKey(new Guid("{6E19FD6E-8E14-4d64-9C40-F89652458BDD}"));
        private readonly ItemKey endZoneKey = new ItemKey(new Guid("{BB95573E-0F7E-4f0c-A0C3-CE302DE339C5}"));
        private readonly ItemKey scoreBoardKey = new ItemKey(new Guid("{F9B37F40-2958-4301-8303-DA786B7704FD}"));
        private readonly ItemKey radarKey = new ItemKey(new Guid("{615A8135-E835-4487-8001-179B56D48164}"));
        /// <summary>
        /// Key under which DefaultView stores its placeholder when no views are loaded.
        /// </summary>
        private readonly ItemKey bogusViewKey = new ItemKey(new Guid("{E8D974C2-FC73-427f-BDA6-CF125D6EFEF1}"));
        #endregion

        #region Private Fields
        private Dictionary<ItemKey, IView> viewDictionary = new Dictionary<ItemKey, IView>();
        private IViewSequence defaultViewSequence;
        #endregion

        #region Events
        /// <summary>
        /// This is a public delegate field, not an event, so callers can assign or combine handlers
        /// directly.
        /// </summary>
        public EventHandler<ViewSequenceCreatedEventArgs> ViewSequenceCreatedListeners;
        #endregion

        #region Constructors
        /// <summary>
        /// Loads the views at once. A null delegate leaves the initial empty dictionary in place.
        /// </summary>
        public ViewCollection(GetAllViewsDelegate getAllViewsDelegate)
        {
            ResetViews(getAllViewsDelegate);
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// A null delegate leaves the current views untouched. Dictionary.Add throws on a duplicate
        /// id, leaving a partly filled dictionary in place. New views drop the cached default
        /// sequence.
        /// </summary>
        public void ResetViews(GetAllViewsDelegate getAllViewsDelegate)
        {
            if (getAllViewsDelegate != null)
            {
                viewDictionary = new Dictionary<ItemKey, IView>();
                defaultViewSequence = null;
                foreach (IView view in getAllViewsDelegate())
                {
                    // Keys come from each view's own Id, so GetView and the named properties find
                    // a view by that id.
                    ItemKey key = new ItemKey(view.Id);
                    viewDictionary.Add(key, view);
                }
            }
        }
        #endregion

        #region Public Properties
        public IView DefaultView
        {
            get 
            {
                if (viewDictionary == null)
                {
                    viewDictionary = new Dictionary<ItemKey, IView>();
                }

                // Dictionary enumeration order is not guaranteed, so the default is whichever view
                // comes first, not one that was chosen.
                foreach (IView view in viewDictionary.Values)
                {
                    return view;
                }

                // When no views exist, the placeholder is added under bogusViewKey. Later reads
                // then return that same object, because the dictionary is no longer empty.
                var viewId = this.bogusViewKey;
                var viewToReturn = new View(viewId, "Main View");
                viewDictionary.Add(viewToReturn.Id, viewToReturn);
                return viewToReturn;
            }
        }

        public IViewSequence DefaultViewSequence
        {
            get 
            {
                // Built once and cached. ResetViews sets the cache back to null so it is rebuilt
                // from the new views.
                if (defaultViewSequence == null)
                {
                    try
                    {
                        if (DefaultView == null)
                        {
                            defaultViewSequence = null;
                        }
                        else
                        {
                            // The new sequence raises ViewSequenceCreatedListeners inside its
                            // constructor, before this field is assigned. A handler that reads
                            // DefaultViewSequence at that point finds the cache still empty.
                            defaultViewSequence = new ViewSequence(DefaultView, ViewSequenceCreatedListeners);
                        }
                    }
                    catch(Exception)
                    {
                        // Any exception during creation, including one thrown by a listener,
                        // leaves the cache null, so the next read tries again.
                        defaultViewSequence = null;
                    }
                }
                return defaultViewSequence; 
            }
        }

        public IView SideLineView
        {
            get 
            {
                // Example: if no loaded view has sideLineKey's id, this returns DefaultView, which
                // may be the placeholder.
                return GetViewOrUseDefault(sideLineKey); 
            }
        }

        public IView EndZoneView
        {
            get 
            {
                return GetViewOrUseDefault(endZoneKey); 
            }
        }

        public IView ScoreboardView
        {
            get 
            { 
                return GetViewOrUseDefault(scoreBoardKey);
            }
        }

        public IView RadarView
        {
            get
            {
                return GetViewOrUseDefault(radarKey);
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Returns null when the key is absent, unlike the named properties, which fall back to
        /// DefaultView.
        /// </summary>
        public IView GetView(ItemKey key)
        {
            if (viewDictionary.ContainsKey(key))
            {
                return viewDictionary[key];
            }

            return null;
        }

        public bool ContainsView(ItemKey key)
        {
            return viewDictionary.ContainsKey(key);
        }
        #endregion

        #region Private Methods
        private IView GetViewOrUseDefault(ItemKey key)
        {
            if (viewDictionary.ContainsKey(key))
            {
                return viewDictionary[key];
            }

            return DefaultView;
        }
        #endregion
    }
}
