using System;

namespace EldaVo.Objects
{
    /// <summary>
    /// A league that teams play in.
    /// </summary>
    public interface ILeague : IObjectReference, IEquatable<ILeague>
    {
    }
}
