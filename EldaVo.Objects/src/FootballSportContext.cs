using System.Collections.ObjectModel;
using System.Drawing;

namespace EldaVo.Objects
{
  /// <summary>
  /// The sport context for football, the one sport the program runs for. The program sets an
  /// instance as SportContextInstance.Sport at start-up. Its name is also the folder under
  /// "GALDELOR Technologies" where the data store and the licence file live. No art is supplied,
  /// so the logo, icon and still are null.
  /// </summary>
  public class FootballSportContext : ISportContext
  {
    #region Constants
    /// <summary>
    /// The sport's name and the data store's folder.
    /// </summary>
    public const string Name = "Football";

    /// <summary>
    /// The folder the licence file is kept in.
    /// </summary>
    public const string LicenseFolder = "Football";

    /// <summary>
    /// The codes the licence file is opened with; they identify the sport and are not activation
    /// codes.
    /// </summary>
    public const int KeyCode1 = 1;
    public const int KeyCode2 = 2;

    /// <summary>
    /// Every bit set, so the licence service's own product and application masks apply unnarrowed.
    /// </summary>
    public const int AllowAll = -1;
    #endregion

    #region Private Members
    private string teamName = "Team";
    private readonly ReadOnlyCollection<string> playFieldCategories =
      new ReadOnlyCollection<string>(new string[0]);
    private readonly SportFieldKeys sportFieldKeys = new SportFieldKeys();
    #endregion

    #region ISportContext Members
    public SportType SportType
    {
      get { return SportType.Football; }
    }

    /// <summary>
    /// Football is played in separate plays, not in continuous flow.
    /// </summary>
    public bool IsFlowSport
    {
      get { return false; }
    }

    public string SportName
    {
      get { return Name; }
    }

    public string LicenseKeyFolder
    {
      get { return LicenseFolder; }
    }

    public int LicenseKeyCode1
    {
      get { return KeyCode1; }
    }

    public int LicenseKeyCode2
    {
      get { return KeyCode2; }
    }

    public int AllowedProductMask
    {
      get { return AllowAll; }
    }

    public int AllowedApplicationMask
    {
      get { return AllowAll; }
    }

    /// <summary>
    /// Football calls a team a team.
    /// </summary>
    public string TeamName
    {
      get { return this.teamName; }
      set { this.teamName = value; }
    }

    public string PlayName
    {
      get { return "Play"; }
    }

    public string GameName
    {
      get { return "Game"; }
    }

    public Bitmap MediaPlayerLogo
    {
      get { return null; }
    }

    public Icon Icon
    {
      get { return null; }
    }

    public Bitmap VideoPlayStill
    {
      get { return null; }
    }

    /// <summary>
    /// The process-wide standard field metabase.
    /// </summary>
    public FieldMetabase FieldMetabase
    {
      get { return StandardFieldMetabase.FieldMetabase; }
    }

    /// <summary>
    /// No field categories are named for football, so no field counts as a playlist field.
    /// </summary>
    public ReadOnlyCollection<string> PlayFieldCategories
    {
      get { return this.playFieldCategories; }
    }

    public SportFieldKeys SportFieldKeys
    {
      get { return this.sportFieldKeys; }
    }

    public Point MediaPlayerLogoApplicationNameOffset
    {
      get { return Point.Empty; }
    }

    /// <summary>
    /// The player must be a PlayerObject; any other IPlayer throws InvalidCastException.
    /// </summary>
    public ISportSpecificPlayerAccessor GetSportSpecificPlayer(IPlayer player)
    {
      return new FootballPlayerAccessor((PlayerObject)player);
    }
    #endregion
  }
}
