/*
 * Covers player name formats, team lookup in a TeamList, game plan copying and segment naming,
 * event frame resync and the football view types. The Team helper sets the abbreviation through
 * ExternalKeyTeamAccessor and the external key directly. The lookup and naming tests rely on those
 * values. SportContextTests shares a collection with the other tests that set the static sport.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EldaVo.ObjectModel;
using EldaVo.Objects;
using Xunit;

namespace EldaVo.Tests
{
    public class TeamsAndGamesTests
    {
        /// <summary>
        /// A team whose abbreviation and external key are set the way the team editor sets them.
        /// </summary>
        static TeamObject Team(string name, string abbreviation, string externalKey)
        {
            var team = new TeamObject(name);
            var fields = new ExternalKeyTeamAccessor(team);
            // The abbreviation is written by field key through the accessor, not through a
            // property.
            fields.SetValue("Team.Abbreviation", abbreviation);
            team.ExternalKey1 = externalKey;
            return team;
        }

        [Fact]
        public void PlayerNamesFollowEachFormat()
        {
            var player = new PlayerObject("Ann Smith") { FirstName = "Ann", LastName = "Smith", Jersey = "7A", Team = Team("Hawks", "HAW", null) };

            Assert.Equal("Ann Smith", player.ToString());
            Assert.Equal("Smith, Ann", player.ToString(PlayerNameFormat.LastNameCommaFirstNameFormat));
            Assert.Equal("Ann Smith", player.ToString(PlayerNameFormat.FirstNameLastNameFormat));
            Assert.Equal("7A Ann Smith", player.ToString(PlayerNameFormat.JerseyFirstNameLastNameFormat));
            Assert.Equal("Smith, Ann; HAW; 7A", player.ToString(PlayerNameFormat.LastNameCommaFirstNameSemiCommaTeamSemiCommaJerseyFormat));
            // LongDisplayName shows jersey 7A as 07A, followed by the last name, a comma and the
            // first name.
            Assert.Equal("07A Smith, Ann", player.ToString(PlayerNameFormat.LongDisplayName));
            Assert.Equal("7A Smith", player.ToString(PlayerNameFormat.BasketBallDisplayName));
            player.LoggingName = "Annie";
            Assert.Equal("Annie", player.ToString(PlayerNameFormat.LoggingName));

            // Changing DefaultDisplayFormat changes what the plain ToString returns.
            player.DefaultDisplayFormat = PlayerNameFormat.LastNameCommaFirstNameFormat;
            Assert.Equal("Smith, Ann", player.ToString());
        }

        [Fact]
        public void TeamListFindsTeamsByKeyAbbreviationAndExternalKey()
        {
            TeamObject hawks = Team("Hawks", "HAW", "1610"), owls = Team("Owls", "OWL", "1620");
            var teams = new TeamList { hawks, owls };

            Assert.Same(owls, teams.GetTeam(owls.Id.Key, IdKeyType.Key));
            // With IdKeyType.Key, a lookup accepts either the team's id or its abbreviation.
            Assert.Same(owls, teams.GetTeam("OWL", IdKeyType.Key));
            Assert.Same(hawks, teams.GetTeam("1610", IdKeyType.ExternalKey1));
            // An external key matches only when ExternalKey1 is asked for.
            Assert.Null(teams.GetTeam("1610", IdKeyType.Key));
            Assert.Null(teams.GetTeam(Guid.NewGuid(), IdKeyType.Key));
            // A team with no abbreviation ahead of the match does not stop the search.
            Assert.Same(owls, new TeamList { new TeamObject("Eagles"), owls }.GetTeam(owls.Id.Key, IdKeyType.Key));
        }

        [Fact]
        public void GamePlanSegmentsAreNamedFromTheScoutedTeamsSide()
        {
            // Owls has an empty abbreviation, so the names below show it as "Owls".
            TeamObject hawks = Team("Hawks", "HAW", null), owls = Team("Owls", "", null);
            var date = new DateTime(2010, 3, 5, 19, 30, 0);
            var game = new GameObject(new ItemKey(Guid.NewGuid()), "Owls at Hawks", hawks, owls, date);
            var offense = new Group(Guid.NewGuid(), "Offense");
            var plan = new GamePlanObject("Week 1", date.AddDays(-6), date);
            plan.Groups.Add(offense);
            plan.ActiveGroup = offense;
            plan.ActiveGameSegmentCollection.Add(new GameSegment(Guid.NewGuid(), (Guid)game.Id, "Drive 1", (Guid)hawks.Id, (Guid)owls.Id, false));
            plan.ActiveGameSegmentCollection.Add(new GameSegment(Guid.NewGuid(), (Guid)game.Id, "Drive 2", (Guid)owls.Id, (Guid)hawks.Id, false));
            // The assertions below name these three segments OFF, DEF and ST from the Hawks side;
            // the third is the only one with the last flag set.
            plan.ActiveGameSegmentCollection.Add(new GameSegment(Guid.NewGuid(), (Guid)game.Id, "Kickoff", (Guid)hawks.Id, (Guid)owls.Id, true));
            Assert.Equal(ObjectTypeReference.GameType, ((ObjectMetadata)game.ObjectMetadata).ObjectType);
            var hot = new ObjectReference(Guid.NewGuid(), "Hot");
            // Folders set after ActiveGroup are stored under that group, which is how they are
            // looked up by offense below.
            plan.SetHotFolder(hot);
            plan.SetReportGroupFolders(new Dictionary<ObjectReference, ObjectReference> { { hot, hot } });
            plan.IsSelfScout = true;
            plan.FolderId = Guid.NewGuid();

            string day = date.ToString("MM/dd/yy");
            // Both the copy constructor and an XML round trip must keep segments, folders, flags
            // and the object type.
            foreach (GamePlanObject copy in new[] { new GamePlanObject(plan), TestXml.Read(TestXml.Write(plan.SerializeReference), new GamePlanObject("read")) })
            {
                // A new Group with the same id finds the segments, so the lookup does not depend
                // on the instance.
                IList<GameSegment> segments = copy.GameSegments[new Group((Guid)offense.Id, "Offense")];
                Assert.Equal(ObjectTypeReference.GamePlanType, ((ObjectMetadata)copy.ObjectMetadata).ObjectType);
                Assert.Equal(new object[] { true, plan.FolderId, hot, hot }, new object[] { copy.IsSelfScout, copy.FolderId, copy.HotFolders[offense], copy.ReportGroupFolders[offense][hot] });
                // The game's scouted team gives the Hawks side here. Each name is the
                // abbreviation, the side, "vs", the opponent and the date in MM/dd/yy.
                Assert.Equal(new[] { "HAW OFF vs Owls " + day, "HAW DEF vs Owls " + day, "HAW ST vs Owls " + day },
                    segments.Select(s => s.GetDisplayNameBasedOnScoutedTeam(game, game.ScoutedTeam)));
                // From the Owls' side the first segment is defense, and the other team follows
                // "@".
                Assert.Equal("Owls DEF @ HAW " + day, segments[0].GetDisplayNameBasedOnScoutedTeam(game, owls));
                // A team not in the game is shown from the home team's side.
                Assert.Equal("HAW OFF vs Owls " + day, segments[0].GetDisplayNameBasedOnScoutedTeam(game, Team("Eagles", "EAG", null)));
            }
        }

        [Fact]
        public void ResyncPlacesEventsByClockTimeFromTheFaceoff()
        {
            var faceoff = new PRITANEXImportEvent { _clockTime = new TimeSpan(0, 20, 0), _offsetEventFrame = 1000 };
            var shot = new PRITANEXImportEvent { _clockTime = new TimeSpan(0, 0, 19, 55, 500) };
            var goal = new PRITANEXImportEvent { _clockTime = new TimeSpan(0, 19, 30) };
            var group = new PRITANEXImportEventGroup { FaceoffEvent = faceoff };
            group.Events.Add(shot);
            group.Events.Add(goal);

            // With 30 as the rate, the goal at 19:30 comes 30 seconds after the 20:00 faceoff:
            // 1000 + 30 × 30 = 1900. The shot, 4.5 seconds in, is expected at 1120, which is 1000
            // + 4 × 30, so the half second is not counted. The faceoff itself stays at frame 1000.
            group.Resync(30);

            Assert.Equal(1120, shot._offsetEventFrame);
            Assert.Equal(1900, goal._offsetEventFrame);
            Assert.Equal(1000, faceoff._offsetEventFrame);
        }
    }

    [Collection("SportContextInstance")]
    public class SportContextTests
    {
        [Fact]
        public void FootballOffersItsOwnViewTypes()
        {
            // The sport is set without a check, which is why this class shares a collection with
            // the other tests that use the sport.
            SportContextInstance.Sport = new FootballSportContext();

            Assert.Equal("SB SL EZ RDR MISC", string.Join(" ", View.GetViewTypesForActiveSport()));
        }
    }
}
