namespace EldaVo.ObjectModel
{
    /// <summary>
    /// The metadata an object provider carries along with its values.
    /// </summary>
    public interface IObjectMetadata
    {
    }
}
