using System;

namespace EldaVo.Utils.Exceptions
{
    /// <summary>
    /// Thrown when an item is added under a key that is already taken.
    /// </summary>
    [Serializable]
    public class DuplicateItemException : Exception
    {
        public DuplicateItemException(string message)
            : base(message)
        {
        }
    }
}
