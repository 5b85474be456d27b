/*
 * A collection of T that also exposes a separate RemoveList of T.
 */
using System.Collections.Generic;

namespace EldaVo.Objects
{
    public interface ICredentialAccessList<T> : ICollection<T>
    {
        IList<T> RemoveList { get; }
    }
}
