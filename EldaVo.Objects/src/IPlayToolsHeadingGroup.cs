namespace EldaVo.Objects
{
    /// <summary>
    /// A heading group object used by the play tools.
    /// </summary>
    public interface IPlayToolsHeadingGroup : IHeadingGroupReference
    {
    }
}
