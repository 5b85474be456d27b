using System;
using System.Runtime.Serialization;

using EldaVo.ObjectModel;

namespace EldaVo.Objects {
    /// <summary>
    /// The full player: the details of PlayerReference plus the IPlayer fields, all kept in the
    /// Properties bag under their field keys, so a missing entry reads as null, and numbers, dates
    /// and flags read as 0, DateTime.MinValue and false. Sport-specific accessors keep their
    /// fields in the same bag.
    /// </summary>
    [Serializable]
    public class PlayerObject : PlayerReference, IPlayer, IFieldEdit {

        /// <summary>
        /// For XML reading, which creates the player first and then reads its key, name and
        /// values.
        /// </summary>
        protected PlayerObject() {
        }
        protected PlayerObject(
            SerializationInfo info, StreamingContext context)
            : base(info, context) {
        }

        public PlayerObject(string name)
            : base(name) {
        }

        #region IPlayer Members

        public int GraduationYear {
            get { return (int)Properties["Player.GraduationYear", 0]; }
        }
        public string OtherPositions {
            get { return Properties["Player.OtherPositions"] as string; }
        }
        public string OtherSports {
            get { return Properties["Player.OtherSports"] as string; }
        }
        public float Height {
            get { return (float)Properties["Player.Height", 0.0f]; }
        }
        public float Weight {
            get { return (float)Properties["Player.Weight", 0.0f]; }
        }
        public DateTime BirthDate {
            get { return (DateTime)Properties["Player.BirthDate", DateTime.MinValue]; }
        }
        public string Birthplace {
            get { return Properties["Player.Birthplace"] as string; }
        }
        public string Comments {
            get { return Properties["Player.Comments"] as string; }
        }
        public string Hobbies {
            get { return Properties["Player.Hobbies"] as string; }
        }
        public string ColorRating {
            get { return Properties["Player.ColorRating"] as string; }
        }
        public string Status {
            get { return Properties["Player.Status"] as string; }
        }
        public string Top3Choices {
            get { return Properties["Player.Top3Choices"] as string; }
        }
        public bool Offered {
            get { return (bool)Properties["Player.Offered", false]; }
        }
        public bool Committed {
            get { return (bool)Properties["Player.Committed", false]; }
        }
        public string CommittedTo {
            get { return Properties["Player.CommittedTo"] as string; }
        }
        public bool ReceivedQuestionnaire {
            get { return (bool)Properties["Player.ReceivedQuestionnaire", false]; }
        }
        public bool ReceivedTranscript {
            get { return (bool)Properties["Player.ReceivedTranscript", false]; }
        }
        public IContact Mother {
            get { return Properties["Player.Mother"] as IContact; }
        }
        public IContact Father {
            get { return Properties["Player.Father"] as IContact; }
        }
        public string Siblings {
            get { return Properties["Player.Siblings"] as string; }
        }

        /// <summary>
        /// The value stored under the key, or null.
        /// </summary>
        public Object GetCustomValue(String fieldKey) {
            return Properties[fieldKey];
        }
        #endregion

        #region IFieldEdit Members

        /// <summary>
        /// Stores the value under the field key, adding the key if it is absent. The IPlayer
        /// fields read the key of the same name, so this is how they are set.
        /// </summary>
        public void SetValue(string fieldKey, object value) {
            Properties[fieldKey] = value;
        }
        /// <summary>
        /// A missing key gives null.
        /// </summary>
        public object GetValue(string fieldKey) {
            return Properties[fieldKey];
        }
        #endregion
    }
}
