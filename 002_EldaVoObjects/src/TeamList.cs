using System;
using System.Collections.Generic;

namespace EldaVo.Objects
{
    [Serializable]
    public class TeamList : List<TeamObject>
    {
        /// <summary>
        /// For the Key type, both the item key and the abbreviation are checked. The first team
        /// matching either one wins, in list order. Returns null if none match.
        /// </summary>
        public TeamObject GetTeam(object id, IdKeyType keyType)
        {
            foreach (TeamObject team in this)
            {
                if (keyType == IdKeyType.Key &&
                    object.Equals(team.Id.Key, id))
                {
                    return team;
                }
                // A null abbreviation matches any id that is not a string, because the "as" cast
                // yields null.
                if (keyType == IdKeyType.Key &&
                    team.Abbreviation == id as string)
                {
                    return team;
                }
                if (keyType == IdKeyType.ExternalKey1 &&
                    team.ExternalKey1 == id as string)
                {
                    return team;
                }
                if (keyType == IdKeyType.ExternalKey2 &&
                    team.ExternalKey2 == id as string)
                {
                    return team;
                }
            }
            return null;
        }
    }
}
