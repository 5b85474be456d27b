/*
 * The current log item: offensive and defensive team ids, plus values looked up by field key.
 */
using EldaVo.ObjectModel;
namespace EldaVo.Objects
{
    public interface ICurrentLogItemInfo
    {
        ItemKey OffensiveTeamId {get;}
        ItemKey DefensiveTeamId {get;}

        object GetFieldValue(string fieldKey);
    }
    
}
