using EldaVo.ObjectModel;

namespace EldaVo
{
    /// <summary>
    /// A named reference to an object by its key. Declared in the root namespace so that it is found
    /// before System.Runtime.Serialization.IObjectReference in files that import both.
    /// </summary>
    public interface IObjectReference : IObjectSerialization
    {
        ItemKey Id { get; }

        string Name { get; }
    }
}
