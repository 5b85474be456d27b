/*
 * Gathers the string keys that name field metadata, grouped in nested static classes: media
 * timing, generic play data, players, participation, special-teams roles and several sports.
 * Callers read a key such as FieldMetaKeys.Football.Down instead of typing the string, so only the
 * text of each value decides what matches. Most groups use static readonly fields, which are read
 * at run time. Baseball uses const, whose values are copied into calling code when that code
 * compiles. Changing a Baseball value therefore means recompiling every caller, but it also lets
 * those keys appear in switch labels and attribute arguments.
 */
using EldaVo.ObjectModel;
namespace EldaVo.Objects
{
	public static class FieldMetaKeys
	{
		/// <summary>
		/// Keys for a clip's timing and source. Each value is the class name, a dot and the field
		/// name.
		/// </summary>
		public static class Media
		{
			static public readonly string In = "Media.In";
			static public readonly string Out = "Media.Out";
			static public readonly string Offset = "Media.Offset";
			static public readonly string Duration = "Media.Duration";
			static public readonly string SourceClipName = "Media.SourceClipName";
		}
		/// <summary>
		/// These Play keys are separate strings from the same-named Football and Basketball keys,
		/// so Play.OffensiveTeam and Football.OffensiveTeam are two different keys.
		/// </summary>
		public static class Play
		{
			static public readonly string ClipType = "Play.ClipType";
			static public readonly string OffensiveTeam = "Play.OffensiveTeam";
			static public readonly string DefensiveTeam = "Play.DefensiveTeam";
			static public readonly string Quarter = "Play.Quarter";
			static public readonly string Possession = "Play.Possession";
			static public readonly string Event1 = "Play.Event1";
			static public readonly string Event2 = "Play.Event2";
			static public readonly string Event3 = "Play.Event3";
			static public readonly string GameClockStart = "Play.GameClockStart";
			static public readonly string GameClockEnd = "Play.GameClockEnd";
		}
		public static class Player
		{
			/// <summary>
			/// Player keys describe a person rather than a play. Team here is Player.Team, not one
			/// of the team keys in Play or in the sport groups.
			/// </summary>
			static public readonly string Team = "Player.Team";
			static public readonly string Position = "Player.Position";
		}
		public static class PlayerParticipation
		{
			static public readonly string All = "PlayerParticipation.All";
			static public readonly string Offense = "PlayerParticipation.Offense";
			static public readonly string Defense = "PlayerParticipation.Defense";
			/// <summary>
			/// Unlike the other three members, this value does not begin with PlayerParticipation.
			/// It carries the Play.Shared prefix used throughout Baseball.
			/// </summary>
			static public readonly string Officiating = "Play.Shared.Umpires";
		}
		/// <summary>
		/// Declared at the top level, yet every value starts with Football.ODK. These keys share a
		/// prefix with the Football group without being nested in it.
		/// </summary>
		public static class ODK
		{
			static public readonly string KickoffTeam = "Football.ODK.KickoffTeam";
			static public readonly string KickReturnTeam = "Football.ODK.KickReturnTeam";
			static public readonly string PuntTeam = "Football.ODK.PuntTeam";
			static public readonly string PuntReturnTeam = "Football.ODK.PuntReturnTeam";
			static public readonly string FieldGoalTeam = "Football.ODK.FieldGoalTeam";
			static public readonly string FieldGoalBlockTeam = "Football.ODK.FieldGoalBlockTeam";
			/// <summary>
			/// Its last segment repeats the class name, giving Football.ODK.ODK.
			/// </summary>
			static public readonly string ODKRollup = "Football.ODK.ODK";

		}                    

		/// <summary>
		/// Football keys sit directly under Football, apart from the nested Penalty group, whose
		/// values add a further segment.
		/// </summary>
		public static class Football
		{
			/// <summary>
			/// Nested one level deeper, so callers write FieldMetaKeys.Football.Penalty.Type.
			/// </summary>
			public static class Penalty
			{
				public static readonly string Type = "Football.Penalty.Type";
				public static readonly string Yards= "Football.PenaltyYards";
				public static readonly string Jersies = "Football.Penalty.Jersey";
			}

			public static readonly string OffensiveTeam = "Football.OffensiveTeam";
			public static readonly string DefensiveTeam = "Football.DefensiveTeam";
			public static readonly string PlayNumber = "Football.PlayNumber";
			public static readonly string Down = "Football.Down";
			public static readonly string Distance = "Football.Distance";
			public static readonly string FieldPosition = "Football.FieldPosition";
			public static readonly string Gain = "Football.Gain";
			public static readonly string PlayType = "Football.PlayType";
			public static readonly string JerseyNumber = "Football.JerseyNumber";
			public static readonly string PassResult = "Football.PassResult";
			public static readonly string SeriesNumber = "Football.SeriesNumber";
			public static readonly string SeriesSeq = "Football.SeriesSeq";
			public static readonly string SeriesEnd = "Football.SeriesEnd";
			/// <summary>
			/// The value carries a Defender1 segment that the field name does not.
			/// </summary>
			public static readonly string DefenderJersey = "Football.Defender1.Jersey";
			public static readonly string FullSequence = "Football.FullSequence";
		}
		/// <summary>
		/// Only the two team keys exist for basketball.
		/// </summary>
		public static class Basketball
		{
			public static readonly string OffensiveTeam = "Basketball.OffensiveTeam";
			public static readonly string DefensiveTeam = "Basketball.DefensiveTeam";
		}

		/// <summary>
		/// Hockey keys mix prefixes. The first three start with Hockey, ImportClipType with
		/// Play.Shared, GameDate with Play, and the rest with Play.PRITANEX.
		/// </summary>
		public static class Hockey
		{
			public static readonly string Strength = "Hockey.Strength";
			public static readonly string Shift = "Hockey.Shift";
			public static readonly string Period = "Hockey.Period";
			public static readonly string ImportClipType = "Play.Shared.ImportClipType";
			public static readonly string PRITANEXPrimaryTeam = "Play.PRITANEX.PRITANEXPrimaryTeam";
			public static readonly string PRITANEXSecondaryTeam = "Play.PRITANEX.PRITANEXSecondaryTeam";
			/// <summary>
			/// This is Play.GameDate, a different string from Baseball.GameDate, which is
			/// Play.Shared.GameDate.
			/// </summary>
			public static readonly string GameDate = "Play.GameDate";
			public static readonly string PRITANEXEventPeriod = "Play.PRITANEX.PRITANEXEventPeriod";
			public static readonly string PRITANEXPrimaryTeamActionPlayer = "Play.PRITANEX.PRITANEXPrimaryTeamActionPlayer";
			public static readonly string PRITANEXSecondaryTeamActionPlayer = "Play.PRITANEX.PRITANEXSecondaryTeamActionPlayer";
			public static readonly string PRITANEXEventX = "Play.PRITANEX.PRITANEXEventX";
			public static readonly string PRITANEXEventY = "Play.PRITANEX.PRITANEXEventY";
			public static readonly string PRITANEXHomeTeam = "Play.PRITANEX.PRITANEXHomeTeam";
			public static readonly string PRITANEXAwayTeam = "Play.PRITANEX.PRITANEXAwayTeam";
			public static readonly string PRITANEXPrimaryTeamPlayerHand = "Play.PRITANEX.PRITANEXPrimaryTeamPlayerHand";
			public static readonly string PRITANEXSecondaryTeamPlayerHand = "Play.PRITANEX.PRITANEXSecondaryTeamPlayerHand";
			public static readonly string PRITANEXEventSideofIce = "Play.PRITANEX.PRITANEXEventSideofIce";
		}

		/// <summary>
		/// Every value here starts with Play.Shared, the same prefix found in Hockey.ImportClipType
		/// and PlayerParticipation.Officiating.
		/// </summary>
		public static class Baseball
		{
			/// <summary>
			/// The field is named TeamIntheField, but the last segment of its value is TeamInField,
			/// so search by the value when tracing where the key is used.
			/// </summary>
			public const string TeamAtBat = "Play.Shared.TeamAtBat";
			public const string TeamIntheField = "Play.Shared.TeamInField";
			public const string HomeScoreAfterPlay = "Play.Shared.HomeScoreAfterPlay";
			public const string VisitorScoreAfterPlay = "Play.Shared.VisitorScoreAfterPlay";

			public const string TopOfInning = "Play.Shared.AttemptedBuntFlag";
			public const string Inning = "Play.Shared.Inning";
			public const string HomeScore = "Play.Shared.HomeScore";
			public const string VisitorScore = "Play.Shared.VisitorScore";
			public const string Outs = "Play.Shared.Outs";
			public const string Count = "Play.Shared.Count";
			public const string ScoreDifferential = "Play.Shared.ScoreDifferential";
			public const string FirstBaseRunner = "Play.Shared.BaseRunner1stBase";
			public const string SecondBaseRunner = "Play.Shared.BaseRunner2ndBase";
			public const string ThirdBaseRunner = "Play.Shared.BaseRunner3rdBase";
			public const string Pitcher = "Play.Shared.Pitcher";
			public const string Batter = "Play.Shared.Batter";
			public const string Fielding = "Play.Shared.Fielding";
			/// <summary>
			/// PutoutFielder and the three numbered AssistFielder keys are separate from the
			/// general Fielding and FieldingPlayer keys.
			/// </summary>
			public const string PutoutFielder = "Play.Shared.PutoutFielder";
			public const string AssistFielder1 = "Play.Shared.AssistFielder1";
			public const string AssistFielder2 = "Play.Shared.AssistFielder2";
			public const string AssistFielder3 = "Play.Shared.AssistFielder3";
			public const string PitchResult = "Play.Shared.PitchResult";
			public const string BallType = "Play.Shared.BallType";
			public const string TotalPitchCount = "Play.Shared.TotalPitchCount";
			public const string BatterStrength = "Play.Shared.BatterStrength";
			public const string PitcherStrength = "Play.Shared.PitcherStrength";
			public const string Catcher = "Play.Shared.Catcher";
			public const string PitchType = "Play.Shared.PitchType";
			public const string RBI = "Play.Shared.RBI";
			public const string Run = "Play.Shared.Run";
			public const string EventType = "Play.Shared.EventType";
			public const string StrikeType = "Play.Shared.StrikeType";
			public const string Pickoff = "Play.Shared.Pickoff";
			public const string PickoffResult = "Play.Shared.PickoffResult";
			public const string CatcherPickoff = "Play.Shared.CatcherPickoff";
			public const string CatcherPickoffResult = "Play.Shared.CatcherPickoffResult";
			public const string Balk = "Play.Shared.Balk";
			public const string PassedBall = "Play.Shared.PassedBall";
			public const string WildPitch = "Play.Shared.WildPitch";
			public const string HitType = "Play.Shared.HitType";
			public const string HitResult = "Play.Shared.HitResult";
			public const string Bunt = "Play.Shared.Bunt";
			public const string StolenBaseLead = "Play.Shared.StolenBaseLead";
			public const string StolenBaseTrail = "Play.Shared.StolenBaseTrail";
			public const string CaughtStealing = "Play.Shared.CaughtStealing";
			public const string OutAdvancing = "Play.Shared.OutAdvancing";
			/// <summary>
			/// Pitch counts are kept per at-bat, per batter over the game, per inning and in total,
			/// each under its own key.
			/// </summary>
			public const string AtBatPitchCount = "Play.Shared.AtBatPitchCount";
			public const string BatterGamePitchCount = "Play.Shared.BatterGamePitchCount";
			public const string InningPitchCount = "Play.Shared.InningPitchCount";
			public const string HBP = "Play.Shared.HBP";
			/// <summary>
			/// Hit location has X and Y keys plus a separate combined HitLocation key. The same
			/// pattern repeats for pitch location and catcher location.
			/// </summary>
			public const string HitLocationX = "Play.Shared.HitLocationX";
			public const string HitLocationY = "Play.Shared.HitLocationY";
			public const string HitLocation = "Play.Shared.HitLocation";
			public const string Umpire = "Play.Shared.Umpire";
			public const string UmpirePosition = "Play.Shared.UmpirePosition";
			public const string FieldingPlayer = "Play.Shared.FieldingPlayer";
			public const string Error = "Play.Shared.Error";
			/// <summary>
			/// StolenBaseLeadRunner and StolenBaseTrailRunner are keys apart from StolenBaseLead
			/// and StolenBaseTrail above.
			/// </summary>
			public const string StolenBaseLeadRunner = "Play.Shared.StolenBaseLeadRunner";
			public const string StolenBaseTrailRunner = "Play.Shared.StolenBaseTrailRunner";
			/// <summary>
			/// AwayTeam and HomeTeam here are Play.Shared keys, separate from Hockey's
			/// PRITANEXHomeTeam and PRITANEXAwayTeam.
			/// </summary>
			public const string AwayTeam = "Play.Shared.AwayTeam";
			public const string HomeTeam = "Play.Shared.HomeTeam";
			public const string CatcherBlock = "Play.Shared.CatcherBlock";
			public const string PitchLocationX = "Play.Shared.PitchLocationX";
			public const string PitchLocationY = "Play.Shared.PitchLocationY";
			public const string CatcherLocationX = "Play.Shared.CatcherLocationX";
			public const string CatcherLocationY = "Play.Shared.CatcherLocationY";
			public const string CatcherLocation = "Play.Shared.CatcherLocation";
			public const string PitchLocation = "Play.Shared.PitchLocation";
			public const string HitVelocity = "Play.Shared.HitVelocity";
			public const string GameDate = "Play.Shared.GameDate";
			public const string LoggingView = "Play.Shared.LoggingView";
			/// <summary>
			/// The field is named PitchVelocity, but its value is Play.Shared.Velocity.
			/// InitPitchVelocity is a separate key.
			/// </summary>
			public const string PitchVelocity = "Play.Shared.Velocity";
			public const string Highlight = "Play.Shared.Highlight";
			public const string Misplay = "Play.Shared.Misplay";
			public const string QuickPitch = "Play.Shared.QuickPitch";
			public const string SlideStep = "Play.Shared.SlideStep";
			public const string Shift = "Play.Shared.Shift";
			public const string Slash = "Play.Shared.Slash";
			public const string AttemptedBunt = "Play.Shared.AttemptedBunt";
			public const string CheckSwing = "Play.Shared.CheckSwing";
			public const string AtBatNum = "Play.Shared.AtBatNum";
			public const string TALLETRAEventType = "Play.Shared.TALLETRAEventType";
			public const string TALLETRAHeadline = "Play.Shared.TALLETRAHeadline";
			/// <summary>
			/// For the initial pitch, acceleration and velocity have X, Y and Z keys, while
			/// location has only X and Z.
			/// </summary>
			public const string InitPitchAccelerationX = "Play.Shared.InitPitchAccelerationX";
			public const string InitPitchAccelerationY = "Play.Shared.InitPitchAccelerationY";
			public const string InitPitchAccelerationZ = "Play.Shared.InitPitchAccelerationZ";
			public const string InitPitchLocationX = "Play.Shared.InitPitchLocationX";
			public const string InitPitchLocationZ = "Play.Shared.InitPitchLocationZ";
			public const string InitPitchVelocity = "Play.Shared.InitPitchVelocity";
			public const string InitPitchVelocityX = "Play.Shared.InitPitchVelocityX";
			public const string InitPitchVelocityY = "Play.Shared.InitPitchVelocityY";
			public const string InitPitchVelocityZ = "Play.Shared.InitPitchVelocityZ";
			public const string InningAtBatNum = "Play.Shared.InningAtBatNum";
		}
	}
}
