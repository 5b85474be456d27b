using EldaVo.Logging;
namespace EldaVo.Objects
{
    /// <summary>
    /// Exposes the value scoping of a field on its own.
    /// </summary>
    public interface ILogFieldTeamInfo
    {
        LogFieldValueType LogFieldValueType { get; set; }
    }
}
