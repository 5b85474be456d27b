/*
 * Wraps a PlayerObject so that baseball data kept in its keyed Properties store can be read and
 * written as properties, and also through generic key-based access for metadata editing. Each
 * named property reads and writes one fixed string key on the wrapped player, so the accessor
 * keeps no stat values of its own, and any other accessor over the same player sees the same data.
 * The constructor decides once whether the player is a pitcher or a hitter, using the player's
 * position. Field keys and field types come from a FieldMetadataMapper, which is built over this
 * accessor the first time Keys is read. GetFieldType falls back to the player's own lookup for
 * keys the mapper does not list.
 */
using System;
using System.Collections.Generic;
using EldaVo.ObjectModel;
using EldaVo.Objects;

namespace EldaVo.Objects
{
  /// <summary>
  /// The player and type fields are serialized with the accessor, but the mapper field is not, and
  /// it is rebuilt on demand.
  /// </summary>
  [Serializable]
  public class BaseballPlayerAccessor : IBaseballPlayerAccessor
  {
    #region Private Members
    private PlayerObject player;
    /// <summary>
    /// Only the constructor sets this field, so if the player's Position changes later, PlayerType
    /// does not follow it.
    /// </summary>
    private BaseballPlayerType playerType;
    /// <summary>
    /// This field is excluded from serialization, so after deserialization it is null until Keys
    /// rebuilds it. That is why every use of it first goes through Keys.
    /// </summary>
    [NonSerialized]
    private FieldMetadataMapper fieldMetadataMapper;
    #endregion

    #region Constructor
    public BaseballPlayerAccessor(PlayerObject player)
    {
      this.player = player;
      // The comparison is exact and case-sensitive: "P" gives Pitcher, while "p", "SP", a null
      // Position or any other value gives Hitter. A null player throws here, whereas the
      // basketball and football accessors only store the reference.
      if (player.Position == "P")
      {
        this.playerType = BaseballPlayerType.Pitcher;
      }
      else
      {
        this.playerType = BaseballPlayerType.Hitter;
      }
    }
    #endregion

    #region Public Properties
    public PlayerObject Player
    {
      get { return this.player; }
    }

    public BaseballPlayerType PlayerType
    {
      get { return playerType; }
    }
    #endregion

    #region IPlayerAccessor Implementation
    public string Bats
    {
      get
      {
        // A null value becomes an empty string, so Bats never returns null. Any non-null value,
        // string or not, is returned through ToString.
        if (this.player.Properties["SportSpecific.Player.Baseball.Bats"] == null)
          return "";
        else
          return this.player.Properties["SportSpecific.Player.Baseball.Bats"].ToString();
      }
      set
      {
        this.player.Properties["SportSpecific.Player.Baseball.Bats"] = value;
      }
    }
    public string Throws
    {
      get
      {
        // Throws follows the same rule as Bats: a null value reads as "" and any other value goes
        // through ToString.
        if (this.player.Properties["SportSpecific.Player.Baseball.Throws"] == null)
          return "";
        else
          return this.player.Properties["SportSpecific.Player.Baseball.Throws"].ToString();
      }
      set
      {
        this.player.Properties["SportSpecific.Player.Baseball.Throws"] = value;
      }
    }
    public string PitcherType
    {
      get
      {
        // This getter and the stat getters below use "as string", unlike Bats and Throws. They
        // return null both when the value is null and when it is stored as a non-string, such as a
        // number written through SetValue, because only the typed setters are limited to strings.
        return this.player.Properties["SportSpecific.Player.Baseball.PitcherType"] as string;
      }
      set
      {
        this.player.Properties["SportSpecific.Player.Baseball.PitcherType"] = value;
      }
    }

    public string PitchType1
    {
      get
      {
        return this.player.Properties["SportSpecific.Player.Baseball.PitchType1"] as string;
      }
      set
      {
        this.player.Properties["SportSpecific.Player.Baseball.PitchType1"] = value;
      }
    }
    public string PitchType2
    {
      get
      {
        return this.player.Properties["SportSpecific.Player.Baseball.PitchType2"] as string;
      }
      set
      {
        this.player.Properties["SportSpecific.Player.Baseball.PitchType2"] = value;
      }
    }
    public string PitchType3
    {
      get
      {
        return this.player.Properties["SportSpecific.Player.Baseball.PitchType3"] as string;
      }
      set
      {
        this.player.Properties["SportSpecific.Player.Baseball.PitchType3"] = value;
      }
    }
    public string PitchType4
    {
      get
      {
        return this.player.Properties["SportSpecific.Player.Baseball.PitchType4"] as string;
      }
      set
      {
        this.player.Properties["SportSpecific.Player.Baseball.PitchType4"] = value;
      }
    }
    public string PitchType5
    {
      get
      {
        return this.player.Properties["SportSpecific.Player.Baseball.PitchType5"] as string;
      }
      set
      {
        this.player.Properties["SportSpecific.Player.Baseball.PitchType5"] = value;
      }
    }
    public string PitchType6
    {
      get
      {
        return this.player.Properties["SportSpecific.Player.Baseball.PitchType6"] as string;
      }
      set
      {
        this.player.Properties["SportSpecific.Player.Baseball.PitchType6"] = value;
      }
    }
    public string PitchType7
    {
      get
      {
        return this.player.Properties["SportSpecific.Player.Baseball.PitchType7"] as string;
      }
      set
      {
        this.player.Properties["SportSpecific.Player.Baseball.PitchType7"] = value;
      }
    }

    /// <summary>
    /// The pitching and batting stat keys use the prefix "SportSpecific.Baseball." without
    /// ".Player", unlike the handedness and pitch-type keys above. GetValue and SetValue only reach
    /// these values if the key text matches exactly.
    /// </summary>
    public string Wins
    {
      get
      {
        return this.player.Properties["SportSpecific.Baseball.Wins"] as string;
      }
      set
      {
        this.player.Properties["SportSpecific.Baseball.Wins"] = value;
      }
    }
    public string Losses {
      get
      {
        return this.player.Properties["SportSpecific.Baseball.Losses"] as string;
      }
      set
      {
        this.player.Properties["SportSpecific.Baseball.Losses"] = value;
      }
    }
    public string ERA
    {
      get
      {
        return this.player.Properties["SportSpecific.Baseball.ERA"] as string;
      }
      set
      {
        this.player.Properties["SportSpecific.Baseball.ERA"] = value;
      }
    }

    public string Games {
      get {  
        return this.player.Properties["SportSpecific.Baseball.Games"] as string;
      }
      set {  
        this.player.Properties["SportSpecific.Baseball.Games"] = value;
      }
    }
    public string GamesStarted
    {
      get
      {
        return this.player.Properties["SportSpecific.Baseball.GamesStarted"] as string;
      }
      set
      {
        this.player.Properties["SportSpecific.Baseball.GamesStarted"] = value;
      }
    }
    public string Saves
    {
      get
      {
        return this.player.Properties["SportSpecific.Baseball.Saves"] as string;
      }
      set
      {
        this.player.Properties["SportSpecific.Baseball.Saves"] = value;
      }
    }
    public string Innings
    {
      get
      {
        return this.player.Properties["SportSpecific.Baseball.Innings"] as string;
      }
      set
      {
        this.player.Properties["SportSpecific.Baseball.Innings"] = value;
      }
    }
    public string HitsAllowed
    {
      get
      {
        return this.player.Properties["SportSpecific.Baseball.HitsAllowed"] as string;
      }
      set
      {

        this.player.Properties["SportSpecific.Baseball.HitsAllowed"] = value;
      }
    }
    public string RunsAllowed
    {
      get
      {
        return this.player.Properties["SportSpecific.Baseball.RunsAllowed"] as string;
      }
      set
      {
        this.player.Properties["SportSpecific.Baseball.RunsAllowed"] = value;
      }
    }
    public string EarnedRuns
    {
      get
      {
        return this.player.Properties["SportSpecific.Baseball.EarnedRuns"] as string;
      }
      set
      {
        this.player.Properties["SportSpecific.Baseball.EarnedRuns"] = value;
      }
    }
    public string WalksAllowed
    {
      get
      {
        return this.player.Properties["SportSpecific.Baseball.WalksAllowed"] as string;
      }
      set
      {
        this.player.Properties["SportSpecific.Baseball.WalksAllowed"] = value;
      }
    }
    public string StrikeOuts
    {
      get
      {
        return this.player.Properties["SportSpecific.Baseball.StrikeOuts"] as string;
      }
      set
      {
        this.player.Properties["SportSpecific.Baseball.StrikeOuts"] = value;
      }
    }

    /// <summary>
    /// Batting stats are stored as the strings given and are never parsed or checked here, so
    /// ".300" and "0.300" stay different text.
    /// </summary>
    public string AtBats
    {
      get { return this.player.Properties["SportSpecific.Baseball.AtBats"] as string; }
      set { this.player.Properties["SportSpecific.Baseball.AtBats"] = value; }
    }
    public string Runs
    {
      get { return this.player.Properties["SportSpecific.Baseball.Runs"] as string; }
      set { this.player.Properties["SportSpecific.Baseball.Runs"] = value; }
    }
    public string Hits
    {
      get { return this.player.Properties["SportSpecific.Baseball.Hits"] as string; }
      set { this.player.Properties["SportSpecific.Baseball.Hits"] = value; }
    }
    public string Doubles
    {
      get { return this.player.Properties["SportSpecific.Baseball.Doubles"] as string; }
      set { this.player.Properties["SportSpecific.Baseball.Doubles"] = value; }
    }
    public string Triples
    {
      get { return this.player.Properties["SportSpecific.Baseball.Triples"] as string; }
      set { this.player.Properties["SportSpecific.Baseball.Triples"] = value; }
    }
    public string HomeRuns
    {
      get { return this.player.Properties["SportSpecific.Baseball.HomeRuns"] as string; }
      set { this.player.Properties["SportSpecific.Baseball.HomeRuns"] = value; }
    }
    public string RBI
    {
      get { return this.player.Properties["SportSpecific.Baseball.RBI"] as string; }
      set { this.player.Properties["SportSpecific.Baseball.RBI"] = value; }
    }
    public string Walks
    {
      get { return this.player.Properties["SportSpecific.Baseball.Walks"] as string; }
      set { this.player.Properties["SportSpecific.Baseball.Walks"] = value; }
    }
    public string StolenBases
    {
      get { return this.player.Properties["SportSpecific.Baseball.StolenBases"] as string; }
      set { this.player.Properties["SportSpecific.Baseball.StolenBases"] = value; }
    }
    public string BattingAverage
    {
      get { return this.player.Properties["SportSpecific.Baseball.BattingAverage"] as string; }
      set { this.player.Properties["SportSpecific.Baseball.BattingAverage"] = value; }
    }
    public string OBP
    {
      get { return this.player.Properties["SportSpecific.Baseball.OBP"] as string; }
      set { this.player.Properties["SportSpecific.Baseball.OBP"] = value; }
    }
    public string SLG
    {
      get { return this.player.Properties["SportSpecific.Baseball.SLG"] as string; }
      set { this.player.Properties["SportSpecific.Baseball.SLG"] = value; }
    }
    #endregion

    #region IMetadataAccessor Members

    /// <summary>
    /// Set a property of the collection by Key
    /// </summary>
    public void SetValue(string fieldKey, object value)
    {
      // This writes straight into Properties, adding the key or replacing its value, whereas
      // SetFieldValue goes through the player's own SetValue.
      player.Properties[fieldKey] = value;
    }
    /// <summary>
    /// Get a property from the collection based on a Key.
    /// </summary>
    public object GetValue(string fieldKey)
    {
      // Checking for the key first means an unknown key always gives null, whatever the indexer
      // itself does for absent keys.
      if (!player.Properties.ContainsKey(fieldKey))
        return null;

      return player.Properties[fieldKey];
    }
    #endregion

    #region IMetadataEditor Members

    public IEnumerable<string> Keys
    {
      get
      {
        // Creating the mapper lazily also covers an accessor that has just been deserialized,
        // whose non-serialized mapper field comes back null. The mapper is given this accessor
        // when it is built.
        if (this.fieldMetadataMapper == null)
          this.fieldMetadataMapper = new FieldMetadataMapper(this);
        return this.fieldMetadataMapper.Keys;
      }
    }

    public void SetFieldValue(string metadataKey, object value)
    {
      // This delegates to PlayerObject.SetValue rather than writing Properties directly, which is
      // what SetValue above does.
      this.player.SetValue(metadataKey, value);
    }

    public object GetFieldValue(string metadataKey)
    {
      // This reads the indexer without the ContainsKey check that GetValue makes, so for a missing
      // key the result depends on how the Properties indexer treats absent keys.
      return this.player.Properties[metadataKey];
    }

    public object GetFieldValue(string metadataKey, object defaultValue)
    {
      // Any null result is swapped for the default. For example,
      // GetFieldValue("SportSpecific.Baseball.ERA", "0.00") returns "0.00" when ERA is stored as
      // null.
      object value = GetFieldValue(metadataKey);
      if (value == null)
        value = defaultValue;
      return value;
    }
    public Type GetFieldType(string metadataKey)
    {
      Type result = null;
      bool foundKeyInMapper = false;

      // Reading Keys first makes sure the mapper exists before its GetFieldType is called below.
      // The loop does not break, so if a key were listed twice, the last match would set the
      // result.
      foreach (string mapperKey in this.Keys)
      {
        if (mapperKey == metadataKey)
        {
          result = this.fieldMetadataMapper.GetFieldType(mapperKey);
          foundKeyInMapper = true;
        }
      }
      // If the mapper does not list the key, the player's own field type lookup decides the
      // result.
      if (!foundKeyInMapper)
      {
        result = this.player.GetFieldType(metadataKey);
      }

      return result;
    }
    #endregion

    #region LikeHitterKeys
    /// <summary>
    /// The like-hitter slots hold ItemKey objects, not strings. The getter returns null when a slot
    /// is null or holds any other type.
    /// </summary>
    public ItemKey LikeHitter1
    {
      set { this.player.Properties["SportSpecific.Player.Baseball.LikeHitter1"] = value; }
      get
      {
        return this.player.Properties["SportSpecific.Player.Baseball.LikeHitter1"] as ItemKey;
      }
    }
    public ItemKey LikeHitter2
    {
      set { this.player.Properties["SportSpecific.Player.Baseball.LikeHitter2"] = value; }
      get
      {
        return this.player.Properties["SportSpecific.Player.Baseball.LikeHitter2"] as ItemKey;
      }
    }
    public ItemKey LikeHitter3
    {
      set { this.player.Properties["SportSpecific.Player.Baseball.LikeHitter3"] = value; }
      get
      {
        return this.player.Properties["SportSpecific.Player.Baseball.LikeHitter3"] as ItemKey;
      }
    }
    public ItemKey LikeHitter4
    {
      set { this.player.Properties["SportSpecific.Player.Baseball.LikeHitter4"] = value; }
      get
      {
        return this.player.Properties["SportSpecific.Player.Baseball.LikeHitter4"] as ItemKey;
      }
    }
    public ItemKey LikeHitter5
    {
      set { this.player.Properties["SportSpecific.Player.Baseball.LikeHitter5"] = value; }
      get
      {
        return this.player.Properties["SportSpecific.Player.Baseball.LikeHitter5"] as ItemKey;
      }
    }
    #endregion
  }
}
