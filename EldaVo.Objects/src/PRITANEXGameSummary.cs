/*
 * Describes one imported game. The constructor keeps the parsed XML, the game code and the period,
 * and derives the game type from the code's first character. The two teams and the date are set
 * afterwards through their members. The description, play-name and ToString helpers read those
 * members, so both teams must be assigned before any of those helpers is called. The period feeds
 * the video-name suffix and the period weight.
 */
using System;
using System.Linq;
using System.Xml;

namespace EldaVo.Objects
{
    public class PRITANEXGameSummary
    {   
        public XmlDocument ParsedXmlGame;
        private ITeamReference _homeTeam;
        private ITeamReference _awayTeam;

        public ITeamReference HomeTeam
        {
            get { return _homeTeam; }
            set { _homeTeam = value;}
        }

        public ITeamReference AwayTeam
        {
            get { return _awayTeam; }
            set { _awayTeam = value; }
        }

        public DateTime gameDate;
        public string gameSeason;
        public PRITANEXGameType gameType;
        public string pritanexGameCode;
        public PRITANEXImportPeriod period;

        public PRITANEXGameSummary()
        {
            //needed to deserialize from PowerEncoderSettings, but don't use this
        }

        public PRITANEXGameSummary(string pritanexGameCodeImport, PRITANEXImportPeriod parsePeriod, XmlDocument doc)
        {
            ParsedXmlGame = doc;

            // The first character picks the type, so "21045" gives RegularSeason. An empty code
            // makes Substring throw, and a first character of 5, 9, 0 or any non-digit gives
            // Undefined.
            string firstDigit = pritanexGameCodeImport.Substring(0, 1);
            pritanexGameCode = pritanexGameCodeImport;

            switch (firstDigit)
            {
                case "1":
                    gameType = PRITANEXGameType.Preseason;
                    break;
                case "2":
                    gameType = PRITANEXGameType.RegularSeason;
                    break;
                case "3":
                    gameType = PRITANEXGameType.Playoffs;
                    break;
                case "4":
                    gameType = PRITANEXGameType.SpecialEvent;
                    break;
                case "8":
                    gameType = PRITANEXGameType.Pretournament;
                    break;
                case "6":
                    gameType = PRITANEXGameType.Tournament;
                    break;
                case "7":
                    gameType = PRITANEXGameType.PlayoffRounds;
                    break;
                default:
                    gameType = PRITANEXGameType.Undefined;
                    break;
            }
            period = parsePeriod;
        }

        public string PeriodSuffix
        {
            // Reads through the period passed to the constructor. After the parameterless
            // constructor the period is null, and this throws.
            get { return period.PeriodSuffix; }
        }

        public int PeriodWeight
        {
            get { return period.periodNumber; }
        }

        public string DefaultVideoName
        {
            // Parsing the code as an integer drops leading zeros before the suffix is added. For
            // example, code "021045" in regular-season period 4 gives "21045_OT_1". A non-numeric
            // code throws FormatException.
            get { return ((int.Parse(pritanexGameCode)).ToString() + PeriodSuffix); }
        }

        public string HomeDescription()
        {
            return pritanexGameCode + " " + _homeTeam.DisplayName + " vs " + _awayTeam.DisplayName + " (" + gameType + ") " + gameDate.ToShortDateString();
        }

        public string AwayDescription()
        {
            return pritanexGameCode + " " + _awayTeam.DisplayName + " at " + _homeTeam.DisplayName + " (" + gameType + ") " + gameDate.ToShortDateString();
        }

        public string HomePlayName(string insertString, string gameClock)
        {
            string playName = "";

            // The team part is concatenated first and the result is used as the format string. So
            // insertString lands right after the away abbreviation, and gameClock lands right
            // after the date in the current culture's short form.
            playName = _homeTeam.Abbreviation + " vs " + _awayTeam.Abbreviation + "{0} " + gameDate.ToShortDateString() + "{1}";

            return string.Format(playName, insertString, gameClock);
        }

        public string AwayPlayName(string insertString, string gameClock)
        {
            string playName = "";

            playName = _awayTeam.Abbreviation + " at " + _homeTeam.Abbreviation + "{0} " + gameDate.ToShortDateString() + "{1}";

            return string.Format(playName, insertString, gameClock);
        }

        //display helper method override
        public override string ToString()
        {
            return pritanexGameCode + " " + _awayTeam.Abbreviation + " at " + _homeTeam.Abbreviation + " (" + gameType + ") " + gameDate.ToShortDateString();
        }
    }
}
