/*
 * A list of teams with a linear lookup that returns the first team matching an id under the chosen
 * key kind, or null when none matches.
 */
using System;
using System.Collections.Generic;

namespace EldaVo.Objects
{
    [Serializable]
    public class TeamList : List<TeamObject>
    {
        public TeamObject GetTeam(object id, IdKeyType keyType)
        {
            foreach (TeamObject team in this)
            {
                // With IdKeyType.Key both the item key and the abbreviation are tried for each
                // team in list order, so the first team where either value matches wins.
                if (keyType == IdKeyType.Key &&
                    object.Equals(team.Id.Key, id))
                {
                    return team;
                }
                // object.Equals keeps an id that is not a string from matching a null abbreviation
                // or external key.
                if (keyType == IdKeyType.Key &&
                    object.Equals(team.Abbreviation, id))
                {
                    return team;
                }
                if (keyType == IdKeyType.ExternalKey1 &&
                    object.Equals(team.ExternalKey1, id))
                {
                    return team;
                }
                if (keyType == IdKeyType.ExternalKey2 &&
                    object.Equals(team.ExternalKey2, id))
                {
                    return team;
                }
            }
            return null;
        }
    }
}
