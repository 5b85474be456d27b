/*
 * Keeps one shared team source and one shared player source, each a
 * SerializedObjectTreeViewDataSource. It also builds paths for team logos and player headshots
 * under a per-sport folder in the common application data directory. Every property calls
 * Initialize first, so the sources are built lazily on first use, and the base folder is created
 * at that time. GetTeamPicture only builds a path, while GetPlayerPicture also checks the disk for
 * a matching file.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using EldaVo.ObjectModel;
using EldaVo.Utils;

namespace EldaVo.Objects
{
    public static class DataStore
    {
        private static SerializedObjectTreeViewDataSource<TeamObject, TeamList> teamDataSource;
        private static SerializedObjectTreeViewDataSource<PlayerObject, PlayerList> playerDataSource;
        
        public static void Initialize()
        {
            // Only teamDataSource is checked, because both sources are assigned together below.
            // Any later call returns at once.
            if (teamDataSource != null)
            {
                return;
            }

            teamDataSource = new SerializedObjectTreeViewDataSource<TeamObject, TeamList>(
                "teams",
                "team",
                null,
                new ItemFactory(delegate(string name) { return  new TeamObject(name); }));

            // Unlike teams, players get a last-name-comma-first-name format, and a new player's
            // FirstName is set to the name it was created from.
            playerDataSource = new SerializedObjectTreeViewDataSource<PlayerObject, PlayerList>(
                "players",
                "player",
                PlayerNameFormat.LastNameCommaFirstNameFormat,
                new ItemFactory(delegate(string name) { return new PlayerObject(name) {FirstName = name}; }));


            // The folder is created here, so it exists once the sources have been built.
            if (!Directory.Exists(BasePath))
            {
                Directory.CreateDirectory(BasePath);
            }
        }

        public static TeamList TeamList
        {
            get
            {
                Initialize();
                return teamDataSource.List;
            }
        }

        public static SerializedObjectTreeViewDataSource<TeamObject, TeamList> TeamDataSource
        {
            get
            {
                Initialize();
                return teamDataSource;
            }
        }

        public static PlayerList PlayerList
        {
            get
            {
                Initialize();
                return playerDataSource.List;
            }
        }

        public static SerializedObjectTreeViewDataSource<PlayerObject, PlayerList> PlayerDataSource
        {
            get
            {
                Initialize();
                return playerDataSource;
            }
        }

        public static string BasePath
        {
            get
            {
                // The path depends on SportContextInstance.Sport.SportName, so each sport gets its
                // own folder. The value is computed again on every read rather than cached.
                return Path.Combine(Path.Combine(Environment.GetFolderPath(
                    Environment.SpecialFolder.CommonApplicationData), "GALDELOR Technologies"),
                    SportContextInstance.Sport.SportName);
            }
        }

        public static string GetTeamPicture(String strTeamId)
        {
            string teamPicPath =
                Path.Combine(
                    BasePath,
                    Path.Combine("logos", strTeamId));

            // An id that already has an extension is used as it is, so "a.png" stays "a.png".
            // Without one, ".jpg" is added.
            if (Path.HasExtension(teamPicPath))
            {
                return teamPicPath;
            }
            else
            {
                return teamPicPath + ".jpg";
            }                
        }

        /// <summary>
        /// Player pictures are stored as [playerId].jpg in the HEADSHOTS
        /// directory. This method returns the FQPath of a players picture.
        /// </summary>
        /// <param name="strPlayerId"></param>
        /// <returns></returns>
        public static string GetPlayerPicture(String strPlayerId)
        {
            DirectoryInfo headshotDirectoryInfo = 
                new DirectoryInfo(Path.Combine(BasePath, "headShots"));

            string playerImagePath = Path.Combine(headshotDirectoryInfo.FullName, strPlayerId);

            if(headshotDirectoryInfo.Exists)
            {
                // The id is matched as a filename prefix with any extension, so "12" finds 12.png
                // or 12.jpg. The first entry GetFiles returns is used.
                FileInfo[] matchingPlayerHeadShots =
                    headshotDirectoryInfo.GetFiles(strPlayerId + "*");
                if(matchingPlayerHeadShots.Length > 0)
                {
                    return matchingPlayerHeadShots[0].FullName;
                }
            }
            // When the folder or a matching file is missing, the returned path still names
            // [id].jpg, even though no such file exists.
            return playerImagePath + ".jpg";
        }
    }
}
