namespace EldaVo.Objects
{
    /// <summary>
    /// Access rights of single users to a folder.
    /// </summary>
    public interface IUserAccessList : ICredentialAccessList<ICredential<IUserReference>>
    {
    }
}
