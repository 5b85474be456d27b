namespace EldaVo.Objects
{
    /// <summary>
    /// Reference to a filter batch object.
    /// </summary>
    public interface IFilterBatchReference : IObjectReference
    {
    }
}
