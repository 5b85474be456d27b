/*
 * Player data is kept in the property bag inherited from BaseReference, with each accessor reading
 * or writing a "Player." or "Person." key. Most getters cast with "as", so a missing or
 * differently typed entry reads as null. Instances are built from a name, from an id plus names,
 * by copying another IPlayerReference, or by deserialization. ToString picks a layout by matching
 * the format string against PlayerNameFormat constants, and CompareTo orders players by last name
 * followed by first name.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

using EldaVo.Utils;
using EldaVo.ObjectModel;

namespace EldaVo.Objects {
    [Serializable]
    public class PlayerReference : BaseReference, IPlayerReference, IComparable<PlayerReference> {
        /// <summary>
        /// Marked NonSerialized, so after deserialization this is null and ToString falls back to
        /// DisplayName until DefaultDisplayFormat is assigned again.
        /// </summary>
        [NonSerialized]
        private string defaultNameFormat;

        protected PlayerReference() {
        }
        protected PlayerReference(
            SerializationInfo info, StreamingContext context)
            : base(info, context) {
        }

        public PlayerReference(string name)
            : base(name) {
        }
        /// <summary>
        /// The base name is firstName + " " + lastName, and C# concatenation treats null as empty,
        /// so a null first name with last name "Lee" gives " Lee".
        /// </summary>
        public PlayerReference(
                Guid id, 
                string firstName, 
                string lastName, 
                string jersey)
            : base(new ItemKey(id),
                firstName + " " + lastName) {
            this.FirstName = firstName;
            this.LastName = lastName;
            this.Jersey = jersey;
        }
        /// <summary>
        /// Copies the listed values one by one. Hotkey, TertiaryPosition, PlayerUrls and the
        /// logging-name override are not among them, so they start unset on the copy.
        /// </summary>
        public PlayerReference(IPlayerReference other)
            : base(other.Id, other.Name) {

            this.Team = other.Team;
            this.OnActiveRoster = other.OnActiveRoster;
            this.Jersey = other.Jersey;
            this.Position = other.Position;
            this.SecondaryPosition = other.SecondaryPosition;
            this.Rating = other.Rating;
            this.ExternalKey1 = other.ExternalKey1;
            this.ExternalKey2 = other.ExternalKey2;
            this.ExternalKey3 = other.ExternalKey3;
            this.PlayerUrl = other.PlayerUrl;
            this.PlayerAssets = other.PlayerAssets;
            this.DefaultDisplayFormat = other.DefaultDisplayFormat;

            this.FirstName = other.FirstName;
            this.LastName = other.LastName;

            // The playing-time values are copied only when the global sport context reports hockey
            // at construction time; for any other sport they stay unset.
            if (SportContextInstance.Sport.SportType == SportType.Hockey) {
                this.TargetPlayingTime = other.TargetPlayingTime;
                this.MaxPlayingTime = other.MaxPlayingTime;
                this.MinPlayingTime = other.MinPlayingTime;
            }
        }

        #region IPlayerReference Members

        public ITeamReference Team {
            get { return Properties["Player.Team"] as ITeamReference; }
            set { Properties["Player.Team"] = value; }
        }
        /// <summary>
        /// Returns false when the bag has no team key at all. The check is on key presence, not on
        /// a non-null team value.
        /// </summary>
        public bool OnActiveRoster {
            get {
                if (!Properties.ContainsKey("Player.Team"))
                    return false;

                // Once a team key exists, an unset roster flag reads as true through the fallback
                // argument.
                return (bool)Properties[
                    "Player.OnActiveRoster",
                    true];
            }
            set { Properties["Player.OnActiveRoster"] = value; }
        }
        public string Jersey {
            get { return Properties["Player.Jersey"] as string; }
            set { Properties["Player.Jersey"] = value; }
        }
        public string Hotkey {
            get { return Properties["Player.Hotkey"] as string; }
            set { Properties["Player.Hotkey"] = value; }
        }
        public string Position {
            get { return Properties["Player.Position"] as string; }
            set { Properties["Player.Position"] = value; }
        }
        public string SecondaryPosition {
            get { return Properties["Player.SecondaryPosition"] as string; }
            set { Properties["Player.SecondaryPosition"] = value; }
        }
        public string TertiaryPosition {
            get { return Properties["Player.TertiaryPosition"] as string; }
            set { Properties["Player.TertiaryPosition"] = value; }
        }
        /// <summary>
        /// Playing times are held as strings; no parsing or validation happens here.
        /// </summary>
        public string TargetPlayingTime {
            get { return Properties["Player.TargetPlayingTime"] as string; }
            set { Properties["Player.TargetPlayingTime"] = value; }
        }
        public string MaxPlayingTime {
            get { return Properties["Player.MaxPlayingTime"] as string; }
            set { Properties["Player.MaxPlayingTime"] = value; }
        }
        public string MinPlayingTime {
            get { return Properties["Player.MinPlayingTime"] as string; }
            set { Properties["Player.MinPlayingTime"] = value; }
        }
        /// <summary>
        /// The stored value is unboxed with a float cast, so an entry holding any other boxed type
        /// throws InvalidCastException. An absent entry reads as 0.0f.
        /// </summary>
        public float Rating {
            get { return (float)Properties["Player.Rating", 0.0f]; }
            set { Properties["Player.Rating"] = value; }
        }
        public string ExternalKey1 {
            get { return Properties["Player.ExternalKey1"] as string; }
            set { Properties["Player.ExternalKey1"] = value; }
        }
        public string ExternalKey2 {
            get { return Properties["Player.ExternalKey2"] as string; }
            set { Properties["Player.ExternalKey2"] = value; }
        }
        public string ExternalKey3 {
            get { return Properties["Player.ExternalKey3"] as string; }
            set { Properties["Player.ExternalKey3"] = value; }
        }
        public string PlayerUrl {
            get { return Properties["Player.PlayerUrl"] as string; }
            set { Properties["Player.PlayerUrl"] = value; }
        }
        public PlayerURLs PlayerUrls {
            get { return Properties["Player.PlayerUrls"] as PlayerURLs; }
            set { Properties["Player.PlayerUrls"] = value; }
        }

        public PlayerAssets PlayerAssets {
            get { return Properties["Player.PlayerAssets"] as PlayerAssets; }
            set { Properties["Player.PlayerAssets"] = value; }
        }

        /// <summary>
        /// Backed by a plain field rather than the property bag, so it is neither copied through
        /// Properties nor serialized.
        /// </summary>
        public string DefaultDisplayFormat {
            get { return defaultNameFormat; }
            set { defaultNameFormat = value; }
        }
        #endregion

        #region IPerson Members

        public string FirstName {
            get { return Properties["Person.FirstName"] as string; }
            set { Properties["Person.FirstName"] = value; }
        }
        public string LastName {
            get { return Properties["Person.LastName"] as string; }
            set { Properties["Person.LastName"] = value; }
        }
        /// <summary>
        /// Joins the non-empty name parts with a single space. First "Ann" with last null gives
        /// "Ann", both set give "Ann Lee", and both empty give "".
        /// </summary>
        public string DisplayName {
            get {
                string displayName = string.Empty;

                if (!string.IsNullOrEmpty(FirstName))
                    displayName += FirstName;

                if (!string.IsNullOrEmpty(LastName)) {
                    if (displayName.Length > 0)
                        displayName += " ";
                    displayName += LastName;
                }

                return displayName;
            }
        }
        /// <summary>
        /// A string stored under "Player.DisplayName" overrides the composed name. Assigning null
        /// makes the getter fall back to DisplayName, since null is not a string.
        /// </summary>
        public string LoggingName {
            get {
                if (!(Properties["Player.DisplayName"] is string))
                    return DisplayName;
                else
                    return Properties["Player.DisplayName"] as string;
            }
            set { Properties["Player.DisplayName"] = value; }
        }
        #endregion

        #region IComparable<PlayerReference> Members
        /// <summary>
        /// Compares the concatenated last-plus-first key with culture-sensitive string comparison,
        /// so Lee/Ann sorts as "LeeAnn". A null other throws NullReferenceException.
        /// </summary>
        public int CompareTo(PlayerReference other) {
            return this.NameSortKey.CompareTo(other.NameSortKey);
        }
        #endregion

        #region ToString overrrides
        public override string ToString() {
            if (defaultNameFormat == null)
                return DisplayName;

            return ToString(defaultNameFormat);
        }
        /// <summary>
        /// Formats are matched by string value equality. Both formats in the first group receive
        /// (LastName, FirstName), so each format string's placeholder order decides which name
        /// comes first.
        /// </summary>
        public override string ToString(string format) {
            if (format == PlayerNameFormat.LastNameCommaFirstNameFormat ||
                    format == PlayerNameFormat.FirstNameLastNameFormat)
                return String.Format(format, LastName, FirstName);

            // A whitespace-only or null jersey becomes "", and the jersey is passed as the third
            // argument.
            if (format == PlayerNameFormat.JerseyFirstNameLastNameFormat) {
                string trimmedJersey = "";
                if (Jersey != null && Jersey.Trim().Length > 0) {
                    trimmedJersey = Jersey.Trim();
                }
                return String.Format(format, LastName, FirstName, trimmedJersey);
            }

            // This layout is assembled by hand, and the format text itself is not used. Lee, Ann,
            // team "BOS", jersey "12" gives "Lee, Ann; BOS; 12", and empty parts are skipped along
            // with their separators.
            if (format == PlayerNameFormat.LastNameCommaFirstNameSemiCommaTeamSemiCommaJerseyFormat) {
                string name = LastName;

                if (FirstName != null && FirstName.Trim().Length > 0) {
                    name = name + ", " + FirstName.Trim();
                }
                if (Team != null && Team.Abbreviation != null && Team.Abbreviation.Trim().Length > 0) {
                    name = name + "; " + Team.Abbreviation.Trim();
                }
                if (Jersey != null && Jersey.Trim().Length > 0) {
                    name = name + "; " + Jersey.Trim();
                }
                return name;
            }

            if (format == PlayerNameFormat.LongDisplayName) {
                string formattedJersey = string.Empty;
                string jerseyNum = string.Empty;
                string jerseyAlpha = string.Empty;
                string jersey = string.Empty;

                // Digits and other characters are collected separately, and the digits are
                // re-rendered with at least two places. "7A" splits into "7" and "A" and becomes
                // "07A", while "1B2" becomes "12B". A digit run too long for Int64 makes
                // Convert.ToInt64 throw OverflowException.
                if (Jersey != null) {
                    foreach (char c in Jersey.ToCharArray()) {
                        if (Char.IsDigit(c))
                            jerseyNum += c.ToString();
                        else
                            jerseyAlpha += c.ToString();
                    }

                    // When the jersey has no digits, the number part stays empty and only the
                    // letters are used.
                    if (!string.IsNullOrEmpty(jerseyNum))
                        jersey = Convert.ToInt64(jerseyNum).ToString("0#");

                    formattedJersey = jersey + jerseyAlpha;
                }

                return String.Format(format, formattedJersey, LastName, FirstName);
            }

            if (format == PlayerNameFormat.LoggingName)
                return LoggingName;

            if (format == PlayerNameFormat.BasketBallDisplayName) {
                // A null jersey yields neither the jersey nor the separating space. A non-null but
                // empty jersey still passes the space.
                return String.Format(format, (Jersey == null ? "" : Jersey), (Jersey == null ? "" : " "), LastName);
            }

            // Any format not matched above falls back to DisplayName.
            return DisplayName;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Null names concatenate as empty strings, so a missing part simply drops out of the key.
        /// </summary>
        protected string NameSortKey {
            get { return LastName + FirstName; }
        }
        #endregion
    }
}
