/*
 * Defines four named modes, numbered 0 to 3 in declaration order.
 */
namespace EldaVo.Objects
{
    public enum AddType
    {
        New,
        Replace,
        SkipExisting,
        Update
    }
}
