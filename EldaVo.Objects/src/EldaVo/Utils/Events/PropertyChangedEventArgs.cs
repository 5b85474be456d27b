using System;

namespace EldaVo.Utils.Events
{
    /// <summary>
    /// Tells listeners which property changed, or the property's new value.
    /// </summary>
    public class PropertyChangedEventArgs<T> : EventArgs
    {
        private readonly T value;

        public PropertyChangedEventArgs(T value)
        {
            this.value = value;
        }

        public T Value { get { return value; } }
    }
}
