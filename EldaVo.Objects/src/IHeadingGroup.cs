namespace EldaVo.Objects
{
    /// <summary>
    /// A heading group object: report headings owned by a user group.
    /// </summary>
    public interface IHeadingGroup : IHeadingGroupReference
    {
    }
}
