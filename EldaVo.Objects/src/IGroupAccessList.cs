namespace EldaVo.Objects
{
    /// <summary>
    /// Access rights of user groups to a folder.
    /// </summary>
    public interface IGroupAccessList : ICredentialAccessList<ICredential<IGroupReference>>
    {
    }
}
