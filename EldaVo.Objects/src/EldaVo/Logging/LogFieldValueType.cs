/*
 * How a log field's values are scoped: default, per field, or per team.
 */
namespace EldaVo.Logging
{
    public enum LogFieldValueType
    {
        Default = 0,
        LogFieldSpecific = 1,
        TeamSpecific = 2
    }
}
