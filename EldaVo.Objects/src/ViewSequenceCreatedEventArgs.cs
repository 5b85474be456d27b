/*
 * Event data carrying the view sequence that was just created. ViewSequence passes itself here
 * when it notifies listeners from its constructor.
 */
using System;

namespace EldaVo.Objects
{
    public class ViewSequenceCreatedEventArgs : EventArgs
    {
        #region Private Fields
        private IViewSequence viewSequence;
        #endregion

        #region Constructors
        public ViewSequenceCreatedEventArgs(IViewSequence viewSequence)
        {
            this.viewSequence = viewSequence;
        }
        #endregion

        #region Public Properties
        public IViewSequence ViewSequence
        {
            get { return viewSequence; }
        }
        #endregion
    }
}
