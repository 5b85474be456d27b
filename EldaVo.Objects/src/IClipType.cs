using System;

namespace EldaVo.Objects
{
    /// <summary>
    /// A clip type used to mark game video; clip types sort among themselves.
    /// </summary>
    public interface IClipType : IClipFilter, IComparable
    {
    }
}
