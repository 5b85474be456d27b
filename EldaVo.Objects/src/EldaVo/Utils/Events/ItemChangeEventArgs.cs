/*
 * Carries one change to a keyed set of IField items to event handlers: the object that raised it,
 * the kind of change, the key and the item. The constructor sets all four, and the class offers
 * only getters, so a handler cannot alter them.
 */
using System;
using EldaVo.Objects;

namespace EldaVo.Utils.Events
{
    public enum ItemChangeEventType
    {
        Add,
        Replace,
        Update,
        Remove
    }

    /// <summary>
    /// Tells listeners that an item of a collection was added, replaced, updated or removed.
    /// </summary>
    public class ItemChangeEventArgs : EventArgs
    {
        private readonly object source;
        private readonly ItemChangeEventType eventType;
        private readonly string key;
        private readonly IField item;

        public ItemChangeEventArgs(object source, ItemChangeEventType eventType, string key, IField item)
        {
            this.source = source;
            this.eventType = eventType;
            this.key = key;
            this.item = item;
        }

        public object Source { get { return source; } }

        public ItemChangeEventType EventType { get { return eventType; } }

        public string Key { get { return key; } }

        public IField Item { get { return item; } }
    }
}
