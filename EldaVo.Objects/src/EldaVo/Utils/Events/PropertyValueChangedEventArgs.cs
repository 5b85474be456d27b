using System;

namespace EldaVo.Utils.Events
{
    /// <summary>
    /// Tells listeners which property changed and the value it now has.
    /// </summary>
    public class PropertyValueChangedEventArgs<T> : EventArgs
    {
        private readonly T property;
        private readonly object value;

        public PropertyValueChangedEventArgs(T property, object value)
        {
            this.property = property;
            this.value = value;
        }

        public T Property { get { return property; } }

        public object Value { get { return value; } }
    }
}
