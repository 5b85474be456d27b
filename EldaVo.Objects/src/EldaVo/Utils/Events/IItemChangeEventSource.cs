using System;

namespace EldaVo.Utils.Events
{
    /// <summary>
    /// A collection that reports changes to its items and to its unsaved state.
    /// </summary>
    public interface IItemChangeEventSource
    {
        event EventHandler<ItemChangeEventArgs> ItemChange;

        event EventHandler<PropertyChangedEventArgs<bool>> DirtyChanged;
    }
}
