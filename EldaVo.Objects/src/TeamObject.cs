using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

using EldaVo.ObjectModel;

namespace EldaVo.Objects {
    /// <summary>
    /// Keeps team details in the Properties bag under the "Team." keys of ITeam and
    /// ITeamReference, so a missing entry reads as null. Extra keys, such as the additional
    /// external keys ExternalKeyTeamAccessor writes, sit in the same bag.
    /// </summary>
    [Serializable]
    public class TeamObject : BaseReference, ITeam {

        /// <summary>
        /// For XML reading, which creates the team first and then reads its key, name and values.
        /// </summary>
        protected TeamObject() {
        }
        protected TeamObject(
            SerializationInfo info, StreamingContext context)
            : base(info, context) {
        }

        public TeamObject(string name)
            : base(name) {
        }

        #region ITeamReference Members

        public string Organization {
            get { return Properties["Team.Organization"] as string; }
            set { Properties["Team.Organization"] = value; }
        }
        public string DisplayName {
            get {
                // A stored string overrides the display name; otherwise it is the team's name.
                if (!(Properties["Team.DisplayName"] is string))
                    return Name;
                else
                    return Properties["Team.DisplayName"] as string;
            }
        }
        public string Abbreviation {
            get { return Properties["Team.Abbreviation"] as string; }
        }
        public string HomeCode {
            get { return Properties["Team.HomeCode"] as string; }
        }
        public string AwayCode {
            get { return Properties["Team.AwayCode"] as string; }
        }
        public string TeamKey {
            // Organization followed by name; a null organization adds nothing.
            get { return Organization + Name; }
        }
        public TeamType TeamType {
            // Reads as None when no type has been stored.
            get { return (TeamType)Properties["Team.TeamType", TeamType.None]; }
        }
        public string Conference {
            get { return Properties["Team.Conference"] as string; }
        }
        public ILeague League {
            get { return Properties["Team.League"] as ILeague; }
            set { Properties["Team.League"] = value; }
        }
        public string State {
            get { return Properties["Team.State"] as string; }
        }
        public string ExternalKey1 {
            get { return Properties["Team.ExternalKey1"] as string; }
            set { Properties["Team.ExternalKey1"] = value; }
        }
        public string ExternalKey2 {
            get { return Properties["Team.ExternalKey2"] as string; }
            set { Properties["Team.ExternalKey2"] = value; }
        }
        public string TeamUrl {
            get { return Properties["Team.TeamUrl"] as string; }
            set { Properties["Team.TeamUrl"] = value; }
        }
        public string Venue {
            get { return Properties["Team.Venue"] as string; }
            set { Properties["Team.Venue"] = value; }
        }
        public string GSIS_Club_ID {
            get { return Properties["Team.GSIS_Club_ID"] as string; }
            set { Properties["Team.GSIS_Club_ID"] = value; }
        }
        public List<string> AssociatedTeamCodes {
            get { return Properties["Team.AssociatedTeamCodes"] as List<string>; }
            set { Properties["Team.AssociatedTeamCodes"] = value; }
        }
        #endregion

        #region ITeam Members

        public string Division {
            get { return Properties["Team.Division"] as string; }
        }
        public IAddressInfo Address {
            get { return Properties["Team.Address"] as IAddressInfo; }
        }
        public IContact PrimaryContact {
            get { return Properties["Team.Contact"] as IContact; }
        }
        public IContact HeadCoach {
            get { return Properties["Team.HeadCoach"] as IContact; }
        }
        #endregion

        #region ToString overrrides
        /// <summary>
        /// The display name, which is what tree views and lists show for the team.
        /// </summary>
        public override string ToString() {
            return DisplayName;
        }
        #endregion
    }
}
