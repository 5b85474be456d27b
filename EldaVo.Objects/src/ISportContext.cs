using System.Collections.ObjectModel;

namespace EldaVo.Objects {
    /// <summary>
    /// The sport type enumeration
    /// </summary>
    public enum SportType {
        /// <summary>
        /// None is the default value, meaning no sport is chosen yet; the other members are
        /// compared by value, so new sports should be appended.
        /// </summary>
        None,
        Football,
        Basketball,
        Baseball,
        /// <summary>
        /// The trailing comma is allowed by C# and lets further sports be appended without editing
        /// this line.
        /// </summary>
        Hockey,
        Lacrosse,
        Soccer,
    }

    /// <summary>
    /// This is a sport interface for defining a specific
    /// sport.
    /// </summary>
    public interface ISportContext {

        /// <summary>
        /// Used to quickly get the type of the sport
        /// determine whether or not the specific sport is a 
        /// flow sport. 
        /// </summary>
        SportType SportType { get; }

        /// <summary>
        /// Whether or not the specific sport is a flow sport.
        /// </summary>
        bool IsFlowSport { get; }

        /// <summary>
        /// This is the sport name
        /// </summary>
        string SportName { get; }
        
        /// <summary>
        /// This is the Folder that is used for licensing
        /// </summary>
        string LicenseKeyFolder { get; }
        
        /// <summary>
        /// This is a sport code - this should be unique for each sport
        /// as it is used to authorize the sport
        /// </summary>
        int LicenseKeyCode1 { get; }
        
        /// <summary>
        /// This is another sport code
        /// </summary>
        int LicenseKeyCode2 { get; }

        /// <summary>
        /// This is the mask of allowed products - this can be 
        /// set to more narrowly scope only certain applications / functionailty.
        /// </summary>
        int AllowedProductMask { get; }
        
        /// <summary>
        /// Like AllowedProductMask, this is a bit mask. Each bit stands for one permitted
        /// application, so bits combine with OR and are tested with AND.
        /// </summary>
        int AllowedApplicationMask { get; }

        /// <summary>
        /// This is a place to stick the strings for the specific
        /// sports team. So it can be sports specific - ie football
        /// teams, and other sports they are "Clubs"
        /// </summary>
        string TeamName { get; set; }

        /// <summary>
        /// This defines the play name
        /// </summary>
        string PlayName { get; }

        /// <summary>
        /// This defines the game name
        /// </summary>
        string GameName { get; }

        /// <summary>
        /// This is the Media player logo for this sport
        /// </summary>
        System.Drawing.Bitmap MediaPlayerLogo { get; }

        /// <summary>
        /// This is the icon to use for this sport
        /// </summary>
        System.Drawing.Icon Icon { get; }
        
        /// <summary>
        /// This is the play stil bitmap
        /// </summary>
        System.Drawing.Bitmap VideoPlayStill { get; }
        
        /// <summary>
        /// The field metabase for this sport.
        /// </summary>
        FieldMetabase FieldMetabase { get; }

        /// <summary>
        /// This is teh list of playfield categories - all of the possible
        /// subtypes under play field - for basketball this would include
        /// Delay,Motion Offense, Press, Jump Ball, New Play.
        /// </summary>
        ReadOnlyCollection<string> PlayFieldCategories { get; }

        /// <summary>
        /// This is the sport field keys object so that you can get the 
        /// right keys in under the different sports.
        /// </summary>
        SportFieldKeys SportFieldKeys { get; }

        /// <summary>
        /// This is the x/y offset onto the media player logo (image of sport logo)
        /// where the application name should be drawn.
        /// </summary>
        System.Drawing.Point MediaPlayerLogoApplicationNameOffset { get; }

        /// <summary>
        /// Gets the sport-specific object that handles player object
        /// interesting things.  Some of the important things that 
        /// can be handled from within the object. Like the denied
        /// connections, which appear at the team level.
        /// </summary>
        /// <param name="player">the player to get the object for.</param>
        /// <returns>the accessor for the sport specific player object.</returns>
        ISportSpecificPlayerAccessor GetSportSpecificPlayer(IPlayer player);
    }
}
