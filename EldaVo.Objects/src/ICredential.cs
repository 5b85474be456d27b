/*
 * A credential value of type T, plus the access level and inherited flag from ICredentialBase.
 */
namespace EldaVo.Objects
{
    public interface ICredential<T> : ICredentialBase
    {
        T Credential { get; }
    }
}
