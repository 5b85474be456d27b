/*
 * Holds one imported game event as a flat record of public fields filled in from outside. The
 * fields cover timing, period, teams, scores and position, plus faceoff, shot, penalty and
 * challenge details. Only the timing fields have logic here, as mm:ss display strings, and the
 * type code decides whether the event also needs special-teams processing. The two strength
 * objects start as Undefined, so their labels can be read before any strength is worked out.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace EldaVo.Objects
{
    public class PRITANEXImportEvent
    {
        /// <summary>
        /// Starts false, and nothing in this class sets it.
        /// </summary>
        public bool handled = false;

        //this is the workable XML data which holds the content
        public XmlNode EventNode;

        //Cross-Reference columns
        public string _eventType = "";
        /// <summary>
        /// Both stay -1 until assigned. An event group's Resync sets the frame offset from its
        /// faceoff's offset.
        /// </summary>
        public int eventNumber = -1;
        public int _offsetEventFrame = -1;

        //time-related'

        public TimeSpan _clockTime;
        public TimeSpan _elapsedTime;
        public DateTime _localTime;

        public TimeSpan _eventOffset;


        //period-related
        public int eventPeriod;
        public PRITANEXGameType eventGameType;
        public ITeamReference homeTeam;
        public ITeamReference awayTeam;
        public ITeamReference TeamOfInterest;
        public ITeamReference TeamNotOfInterest;

        //score & event position
        public int homeScoreDifferential;
        public int awayScoreDifferential;
        public int eventX = 9000;
        public int eventY = 9000;
        public int eventDistance = 9000;


        public PRITANEXEventZone homeEventZone;
        public PRITANEXEventZone awayEventZone;

        //Faceoff event-related
        public ITeamReference faceoffWinningTeam;
        public ITeamReference faceoffLosingTeam;
        public IPlayer faceoffWinningPlayer;
        public IPlayer faceoffLosingPlayer;
        public PRITANEXEventZone faceoffZone;
        public PRITANEXFaceoffResult faceoffResult;

        //Rosters (with strength calculations)
        public PRITANEXEventStrength homeEventStrength = new PRITANEXEventStrength(PRITANEXEventStrengthEnum.Undefined);
        /// <summary>
        /// The roster lists start empty, so players can be added without a null check.
        /// </summary>
        public List<IPlayer> homePlayers = new List<IPlayer>();
        public PRITANEXEventStrength awayEventStrength = new PRITANEXEventStrength(PRITANEXEventStrengthEnum.Undefined);
        public List<IPlayer> awayPlayers = new List<IPlayer>();



        //Shot/Goal event-related
        public ITeamReference offensiveActionTeam;
        public ITeamReference defensiveActionTeam;
        public IPlayer offensiveActionPlayer;
        public IPlayer defensiveActionPlayer;
        public IPlayer goalAssist1;
        public IPlayer goalAssist2;
        public IPlayer defensiveActionGoalie;

        public bool shotIsPenaltyShot;
        public bool shotIsShootout;
        public bool goalIsEmptyNet;
        public bool goalIsAwarded;
        public bool goalIsExtraAttacker;
        public int goalZone;

        //missed shot-related
        public string shotType;
        public string missedShotDescription;
        public int shotScoringWeight;
        public bool shotOffRebound;
        public bool shotCreatesRebound;
        public bool shotOffMiss;
        public bool shotMissedCreatesShot = false;

        //Stoppage
        public string stoppagePrimaryReason;
        public string stoppageSecondaryReason;

        //Penalty
        public IPlayer penaltyOn;
        public IPlayer penaltyDrawnBy;
        public IPlayer penaltyServedBy;
        public PRITANEXPenaltyDuration penaltyDuration;
        public string penaltyDescription;

        //Challenge
        public string ChallengeInitiatedBy;
        public string ChallengeReason;
        public string ChallengeIsGoalOverturned;
        public ITeamReference ChallengeTeam;
        


        //PRITANEX-specific columns
        public string PRITANEXGameCode = "";
        public string PRITANEXSeason = "";

        public string ElapsedTime
        {
            // Only the Minutes and Seconds components are used, each padded to two digits. For
            // example, 7 minutes 5 seconds gives "07:05", and any hours part is not shown.
            get { return String.Format("{0}:{1}", _elapsedTime.Minutes.ToString().PadLeft(2, '0'), _elapsedTime.Seconds.ToString().PadLeft(2, '0')); }
        }
        /// <summary>
        /// Uses the same formatting as ElapsedTime, applied to the game clock.
        /// </summary>
        public string ClockTime
        {
            get { return String.Format("{0}:{1}", _clockTime.Minutes.ToString().PadLeft(2, '0'), _clockTime.Seconds.ToString().PadLeft(2, '0')); }
        }

        public override string ToString()
        {
            // Puts a tab between the clock and the type code, so "12:34" and "GOAL" come out on
            // one line.
            return String.Format("{0}\t{1}", ClockTime, _eventType);
        }

        public bool RequiresSpecialTeamsProcessing
        {
            get
            {
                // The match is exact and case-sensitive, so only these four codes return true. Any
                // other code, including the empty default, returns false.
                switch (_eventType)
                {
                    case "PENL":
                    case "GOAL":
                    case "SUB":
                    case "PEND":
                        return true;
                }
                return false;
            }
        }
    }
}
