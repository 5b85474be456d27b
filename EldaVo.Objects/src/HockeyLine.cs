/*
 * Models a named line of players with two clip-type ids, one scouted and one non-scouted, and
 * builds display strings from them. Setting either id looks up the matching ClipType in the store
 * given to the constructor and caches it. The hotkey strings read only that cache, and are empty
 * when no clip type was found. The summary, jersey and logging strings join the players' values
 * with " - ", or return "No Players" when nothing is left. HockeyLinePlayer ties a player to a
 * numeric position and a line position label, and compares entries by player Id.
 */
using System.Xml.Serialization;
using System;
using System.Collections.Generic;
using System.Text;
using System.Collections;
using EldaVo.ObjectModel;
using EldaVo.Utils;

namespace EldaVo.Objects
{
    public class HockeyLine : BaseReference, ILine
    {
        public HockeyLine(string name, ClipTypeStore clipTypeStore) : base(name)
        {
            this._clipTypeStore = clipTypeStore;
        }

		private ClipType _scoutedClipType;
		private ClipType _nonScoutedClipType;
        /// <summary>
        /// Used only by the two id setters to resolve ids into the cached ClipType fields.
        /// </summary>
        ClipTypeStore _clipTypeStore;

		private string _displayName = "";
		private ITeamReference _team;
		private IList<ILinePlayer> _players = new List<ILinePlayer>();

		public ITeamReference Team
		{
            get
            {
                return _team;
            }
            set
            {
                _team = value;
            }
		}
        public IList<ILinePlayer> Players
        {
            get
            {
                return _players;
            }
            set
            {
                _players = value;
            }
        }
        private Guid scoutedClipTypeId = Guid.Empty;
        public Guid ScoutedClipTypeId
        {
            get
            {
                return scoutedClipTypeId;
            }

            set
            {
                // The cached ClipType is refreshed only here. Writing the backing field directly
                // would leave the hotkey strings tied to the previous clip type.
                scoutedClipTypeId = value;

                _scoutedClipType = (ClipType)_clipTypeStore.GetClipTypeById(ScoutedClipTypeId, true);

            }
        }

        private Guid nonscoutedClipTypeId = Guid.Empty;
        public Guid NonscoutedClipTypeId
        {
            get
            {
                return nonscoutedClipTypeId;
            }

            set
            {
                nonscoutedClipTypeId = value;
                // The cast throws InvalidCastException if the store returns something other than a
                // ClipType. A null result leaves both non-scouted hotkey strings empty.
                _nonScoutedClipType = (ClipType)_clipTypeStore.GetClipTypeById(NonscoutedClipTypeId, true);
            }
        }

		public string ScoutedHotKeyStr
		{
			get
			{
				string scoutedHotKeyStr = String.Empty;
				if (_scoutedClipType != null)
				{
					scoutedHotKeyStr = _scoutedClipType.HotKey.Key.ToString();
				}
				return scoutedHotKeyStr;
			}
		}
		public string ScoutedHotKeyModStr
		{
			get
			{
				string scoutedHotKeyModStr = String.Empty;
				if (_scoutedClipType != null)
				{
					// The modifier text is filled in only when the hotkey reports a modifier;
					// otherwise the result stays empty.
					scoutedHotKeyModStr = (_scoutedClipType.HotKey.HasModifier) ? _scoutedClipType.HotKey.Modifier.ToString() : "";
				}
				return scoutedHotKeyModStr;
			}
		}

		public string NonScoutedHotKeyStr
		{
			get
			{
				string nonScoutedHotKeyStr = String.Empty;
				if (_nonScoutedClipType != null)
				{
					nonScoutedHotKeyStr = _nonScoutedClipType.HotKey.Key.ToString();
				}
				return nonScoutedHotKeyStr;
			}
		}
		public string NonScoutedHotKeyModStr
		{
			get
			{
				string nonScoutedHotKeyModStr = String.Empty;
				if (_nonScoutedClipType != null)
				{
					nonScoutedHotKeyModStr = (_nonScoutedClipType.HotKey.HasModifier) ? _nonScoutedClipType.HotKey.Modifier.ToString() : "";
				}
				return nonScoutedHotKeyModStr;
			}
		}

		public override string ToString()
		{
			return Name;
		}

		/// <summary>
		/// Every entry must be a HockeyLinePlayer, or the foreach cast throws. With players "A" and
		/// "B", the builder holds "A - B - ", and trimming gives "A - B".
		/// </summary>
		public string SummaryString()
		{
			StringBuilder concatStr = new StringBuilder();
			foreach (HockeyLinePlayer nPlayer in _players)
			{
				concatStr.Append(nPlayer.Player.DisplayName + " - ");
			}

			// TrimEnd also strips spaces or hyphens that end the last real name; for example, a
			// last name "X-" becomes "X".
			string returnStr = concatStr.ToString().TrimEnd(' ', '-', ' ');
			return (returnStr.Length > 0) ? returnStr : "No Players";
		}
        public string JerseyString()
        {
            StringBuilder concatStr = new StringBuilder();
            foreach (HockeyLinePlayer nPlayer in _players)
            {
                var player = nPlayer.Player;
                // Uses the jersey text when it is non-empty, and the display name otherwise.
                String val = (!string.IsNullOrEmpty(player.Jersey)) ? player.Jersey : player.DisplayName;
                concatStr.Append(val + " - ");
            }

            string returnStr = concatStr.ToString().TrimEnd(' ', '-', ' ');
            return (returnStr.Length > 0) ? returnStr : "No Players";
        }
        public string LoggingNameString()
        {
            StringBuilder concatStr = new StringBuilder();
            foreach (HockeyLinePlayer nPlayer in _players)
            {
                // The `as` cast gives null for any player that is not a PlayerReference, so
                // LoggingName can be read only from PlayerReference players.
                concatStr.Append((nPlayer.Player as PlayerReference).LoggingName);
                concatStr.Append(" - ");
            }

            string returnStr = concatStr.ToString().TrimEnd(' ', '-', ' ');
            return (returnStr.Length > 0) ? returnStr : "No Players";
        }
        public string DisplayName
        {
            get
            {
                // Falls back to Name only when the stored value is exactly ""; after a null
                // assignment, the getter returns null.
                return ("" == _displayName) ? base.Name : _displayName;
            }
            set
            {
                _displayName = value;
            }
        }
	}

  
    public class HockeyLinePlayer : ILinePlayer
    {
        private int _position;
        private IPlayer _player;
        private string _linePosition;

        public int Position
        {
            get { return _position; }
            set { _position = value; }
        }
        public IPlayer Player
        {
            get { return _player; }
            set { _player = value; }
        }
        public string LinePosition
        {
            get { return _linePosition; }
            set { _linePosition = value; }
        }

        public HockeyLinePlayer() { }

        public HockeyLinePlayer(IPlayer player, int position, string linePosition = "")
        {
            _player = player;
            _position = position;
            _linePosition = linePosition;
        }

        /// <summary>
        /// Compares the string forms of the two players' Ids. An entry with no player is never
        /// equal to anything, not even to itself.
        /// </summary>
        public override bool Equals(object obj)
        {
            HockeyLinePlayer other = obj as HockeyLinePlayer;
            if (other == null ||
                null == other.Player || null == this.Player)
                return false;
            else
                return this.Player.Id.ToString() == other.Player.Id.ToString(); ;
        }
    }
}
