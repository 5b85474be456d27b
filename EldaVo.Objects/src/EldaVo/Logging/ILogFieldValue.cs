/*
 * One selectable log field value, with raw and display names, a hot key, its owning field
 * definition, team scoping and a player id.
 */
using System;
using EldaVo.ObjectModel;
using EldaVo.Logging;
using EldaVo.Objects;

namespace EldaVo.Logging
{
    public interface ILogFieldValue
    {
        string DisplayName { get; }
        string RawName { get; }

        HotKey HotKey { get; set; }
        ILogFieldDefinition Field { get; }
        object FieldValue { get; }
        bool IsTeamSpecific { get; set; }
        Guid PlayerId { get; set; }

    }
}
