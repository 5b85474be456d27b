/*
 * Declares the full player record. It combines the player reference and person names with
 * read-only scouting details such as physical measures, recruiting status, family contacts and
 * free text. Each of these is tagged with a field key, short code and label. Values outside these
 * keyed properties come back as objects through GetCustomValue.
 */
using System;
using System.Xml.Serialization;

using EldaVo.ObjectModel;

namespace EldaVo.Objects
{
    public interface IPlayer : IPlayerReference,
                                IPerson,
                                IObjectSerialization,
                                IMetadataAccessor
    {
        #region Misc Players Fields
        [FieldKey("Player.GraduationYear", "YR", "Graduation Year")]
        int GraduationYear { get; }

        [FieldKey("Player.OtherPositions", "OP", "Other Positions")]
        string OtherPositions { get; }

        [FieldKey("Player.OtherSports", "OS", "Other Sports")]
        string OtherSports { get; }

        /// <summary>
        /// Height and Weight are floats, and no unit is stated here.
        /// </summary>
        [FieldKey("Player.Height", "HGT", "Height")]
        float Height { get; }

        [FieldKey("Player.Weight", "WGT", "Weight")]
        float Weight { get; }

        [FieldKey("Player.BirthDate", "BDY", "Birthday")]
        DateTime BirthDate { get; }

        [FieldKey("Player.Birthplace", "BP", "Birthplace")]
        string Birthplace { get; }       

        [FieldKey("Player.Comments", "COM", "Comments")]
        string Comments { get; }

        [FieldKey("Player.Hobbies", "HOB", "Hobbies")]
        string Hobbies { get; }

        [FieldKey("Player.ColorRating", "COL", "Color Rating")]
        string ColorRating { get; }

        /// <summary>
        /// The short code for Hotkey is the multi-word "Player Hotkey", unlike the two- or
        /// three-letter codes of the other fields.
        /// </summary>
        [FieldKey("Player.Hotkey", "Player Hotkey", "Hotkey")]
        string Hotkey { get; }
        
        [FieldKey("Player.Status", "Status", "Status")]
        string Status { get; }

        [FieldKey("Player.Top3Choices", "T3", "Top 3 Choices")]
        string Top3Choices { get; }

        [FieldKey("Player.Offered", "OFF", "Offered")]
        bool Offered { get; }
        
        /// <summary>
        /// Committed uses the short code COM, the same code Comments uses, so the short code alone
        /// does not tell these two fields apart.
        /// </summary>
        [FieldKey("Player.Committed", "COM", "Committed")]
        bool Committed { get; }

        [FieldKey("Player.CommittedTo", "CTO", "Committed To")]
        string CommittedTo { get; }
        
        [FieldKey("Player.ReceivedQuestionnaire", "RQ", "Received Questionnaire")]
        bool ReceivedQuestionnaire { get; }
        
        [FieldKey("Player.ReceivedTranscript", "RT", "Received Transcript")]
        bool ReceivedTranscript { get; }

        [FieldKey("Player.Mother", "MOM", "Mother")]
        IContact Mother { get; }
        
        [FieldKey("Player.Father", "FTH", "Father")]
        IContact Father { get; }

        [FieldKey("Player.Siblings", "SIB", "Siblings")]
        string Siblings { get; }

        /// <summary>
        /// GetCustomValue takes a field key string and returns an untyped object, so callers cast
        /// the result themselves.
        /// </summary>
        Object GetCustomValue(String fieldKey);
        #endregion
    }
}
