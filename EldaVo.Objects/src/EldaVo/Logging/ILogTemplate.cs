/*
 * Contract for a logging template. It is named and serializable through its base interfaces, and
 * holds its field definitions, hot keys for tagging and other global actions, and string keys for
 * special fields.
 */
using System.Collections.Generic;
using EldaVo.ObjectModel;
namespace EldaVo.Logging
{
    /// <summary>
    /// A template describing how to tag/log values in a game
    /// </summary>
    public interface ILogTemplate : IObjectReference, IObjectSerialization
    {
        bool ShowPlayerTracking { get; set; }
        /// <summary>
        /// The name changes only through this method, since there is no setter here.
        /// </summary>
        void SetName(string name);

        IList<ILogFieldDefinition> LogFields { get; }

        HotKey TagHotkey { get; set; }
        HotKey DeleteHotkey { get; set; }
        HotKey CloseAllHotkey { get; set; }
        HotKey CancelAllHotkey { get; set; }
        HotKey StrengthStamperHotkey { get; set; }
        HotKey StrengthStamperHotkeyPrev { get; set; }
        HotKey ClockHotKey { get; set; }

        string ConcatFieldKey { get; set; }
        string StrengthFieldKey { get; set; }

        bool UseClassicStyle { get; set; }
    }
}
