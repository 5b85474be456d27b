namespace EldaVo.Objects
{
    /// <summary>
    /// A sort object: one sort rule on a play field.
    /// </summary>
    public interface ISort : ISortReference
    {
    }
}
