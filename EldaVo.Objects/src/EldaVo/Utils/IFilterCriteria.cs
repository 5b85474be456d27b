namespace EldaVo.Utils
{
    /// <summary>
    /// Decides which items a search includes.
    /// </summary>
    public interface IFilterCriteria<T>
    {
        bool IncludeItem(T item);
    }
}
