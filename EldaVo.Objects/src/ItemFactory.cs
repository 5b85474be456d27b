using System;

namespace EldaVo.Objects
{
    /// <summary>
    /// Delegate definition for item factory.
    /// </summary>
    /// <param name="name">the name of the item to create.</param>
    /// <returns>the object.</returns>
    public delegate object ItemFactory(string name);
}
