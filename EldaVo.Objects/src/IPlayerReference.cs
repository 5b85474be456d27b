using EldaVo.ObjectModel;

namespace EldaVo.Objects {
    /// <summary>
    /// The Player reference is used to link between a player and his/her
    /// information and a specific game instance or play instance. 
    /// </summary>
    public interface IPlayerReference : IPerson, IObjectReference, IMetadataAccessor {

        /// <summary>
        /// An aggregate Team object.
        /// </summary>
        [FieldKey("Player.Team", "TEA", "Team")]
        ITeamReference Team { get; set; }

        /// <summary>
        /// Getter for whether or not he's on the active roster
        /// </summary>
        [FieldKey("Player.OnActiveRoster", "OAR", "On Active Roster")]
        bool OnActiveRoster { get; }

        /// <summary>
        /// Getter for the Player Jersey
        /// </summary>
        [FieldKey("Player.Jersey", "#", "Jersey")]
        string Jersey { get; }

        /// <summary>
        /// Getter for player hotkey
        /// </summary>
        [FieldKey("Player.Hotkey", "Player Hotkey", "Hotkey")]
        string Hotkey { get; }

        /// <summary>
        /// Getter for player position
        /// </summary>
        [FieldKey("Player.Position", "POS", "Position")]
        string Position { get; set; }

        /// <summary>
        /// Getter for secondary position
        /// </summary>
        [FieldKey("Player.SecondaryPosition", "PS2", "Secondary Position")]
        string SecondaryPosition { get; }

        /// <summary>
        /// Getter for the Target Playing Time
        /// </summary>
        [FieldKey("Player.TargetPlayingTime", "TPT", "Target Playing Time")]
        string TargetPlayingTime { get; }

        /// <summary>
        /// Getter for the Maximum Playing time
        /// </summary>
        [FieldKey("Player.MaxPlayingTime", "MaxPT", "Maximum Playing Time")]
        string MaxPlayingTime { get; }

        /// <summary>
        /// Getter for the Minimum Playing time
        /// </summary>
        [FieldKey("Player.MinPlayingTime", "MinPT", "Minimum Playing Time")]
        string MinPlayingTime { get; }

        /// <summary>
        /// Getter for Player Rating.
        /// </summary>
        [FieldKey("Player.Rating", "RAT", "Rating")]
        float Rating { get; }

        /// <summary>
        /// Getter for External Key 1
        /// </summary>
        [FieldKey("Player.ExternalKey1", "EX1", "External Key 1")]
        string ExternalKey1 { get; set; }

        /// <summary>
        /// Getter for External Key 2
        /// </summary>
        [FieldKey("Player.ExternalKey2", "EX2", "External Key 2")]
        string ExternalKey2 { get; set; }

        /// <summary>
        /// Getter for External Key 3
        /// </summary>
        [FieldKey("Player.ExternalKey3", "EX3", "External Key 3")]
        string ExternalKey3 { get; set; }

        /// <summary>
        /// Getter for Player Url
        /// </summary>
        [FieldKey("Player.PlayerUrl", "URL", "Player URL")]
        string PlayerUrl { get; set; }

        /// <summary>
        /// Getter for the Player Urls.
        /// </summary>
        [FieldKey("Player.PlayerUrls", "URLs", "Player URLs")]
        PlayerURLs PlayerUrls { get; set; }

        /// <summary>
        /// Getter/Setter for Player Assets
        /// </summary>
        [FieldKey("Player.Assets", "PlayerAssets", "Player Assets")]
        PlayerAssets PlayerAssets { get; set; }

        /// <summary>
        /// Getter/Setter for the Default Display format for 
        /// the player. 
        /// </summary>
        [FieldKey("Player.DefaultDisplayFormat", "DDF", "Default Display Format")]
        string DefaultDisplayFormat { get; set; }

        /// <summary>
        /// This is the Player's name as this context class has
        /// spcific logging so it can be used to get the name
        /// out of the player.
        /// </summary>
        [FieldKey("Player.DisplayName")]
        string LoggingName { get; set; }
    }
}
