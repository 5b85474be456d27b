namespace EldaVo.Objects
{
    /// <summary>
    /// A filter used as one criterion of another filter.
    /// </summary>
    public interface ISubFilter : IFilterReference
    {
    }
}
