namespace EldaVo.Objects
{
    /// <summary>
    /// A custom sort order object.
    /// </summary>
    public interface ICustomSort : ICustomSortReference
    {
    }
}
