namespace EldaVo.Objects
{
    /// <summary>
    /// A clip type or a group of clip types that can be switched on or off.
    /// </summary>
    public interface IClipFilter : IObjectReference
    {
        bool Active { get; set; }
    }
}
