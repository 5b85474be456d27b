/*
 * Declares a serializable line belonging to a team, holding a settable list of line players and a
 * settable display name.
 */
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Collections.Generic;

using EldaVo.ObjectModel;

namespace EldaVo.Objects
{
    public interface ILine : IObjectReference,
                                IObjectSerialization                               
    {
        ITeamReference Team { get; set; }

        IList<ILinePlayer> Players { get; set; }

        string DisplayName { get; set; }
    }
}
