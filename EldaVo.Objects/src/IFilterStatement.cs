namespace EldaVo.Objects
{
    /// <summary>
    /// A filter statement object, one comparison of a filter.
    /// </summary>
    public interface IFilterStatement : IFilterStatementReference
    {
    }
}
