using System;

namespace EldaVo.Utils.Events
{
    /// <summary>
    /// Announces a coming change; a listener that sets Vetoed stops it.
    /// </summary>
    public class VetoableEventArgs<T> : EventArgs
    {
        private readonly T value;

        public VetoableEventArgs(T value)
        {
            this.value = value;
        }

        public T Value { get { return value; } }

        public bool Vetoed { get; set; }
    }
}
