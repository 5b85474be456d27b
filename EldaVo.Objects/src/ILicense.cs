/*
 * Declares an internal license record with an id, a numeric type and a string blob.
 */
using System;

namespace EldaVo.Objects
{
    internal interface ILicense
    {
        Guid id { get; }
        int type { get; }
        string blob { get; }
    }
}
