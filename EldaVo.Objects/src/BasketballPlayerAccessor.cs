/*
 * Wraps a PlayerObject to expose basketball values stored under fixed keys in its Properties, with
 * generic key access and metadata editing that work the same way as in the baseball accessor. Each
 * property reads or writes one key on the player. The field mapper is built lazily from Keys, and
 * GetFieldType reads Keys before it uses the mapper.
 */
using System;
using System.Collections.Generic;
using EldaVo.ObjectModel;

namespace EldaVo.Objects
{
  [Serializable]
  public class BasketballPlayerAccessor : IBasketballPlayerAccessor
  {
    #region Private Members
    private PlayerObject player;
    [NonSerialized]
    private FieldMetadataMapper fieldMetadataMapper;
    #endregion

    #region Constructor
    /// <summary>
    /// The constructor only stores the reference, so a null player goes unnoticed until a member is
    /// used.
    /// </summary>
    public BasketballPlayerAccessor(PlayerObject player)
    {
      this.player = player;
    }
    #endregion

    #region Public Properties
    public PlayerObject Player
    {
      get { return this.player; }
    }
    #endregion

    #region IPlayerAccessor Implementation
    public string PointsPerGame
    {
      get
      {
        // A null value becomes "" and any other value goes through ToString, so a number stored
        // through SetValue still reads back as text.
        if (this.player.Properties["SportSpecific.Player.Basketball.PointsPerGame"] == null)
          return "";
        else
          return this.player.Properties["SportSpecific.Player.Basketball.PointsPerGame"].ToString();
      }
      set
      {
        this.player.Properties["SportSpecific.Player.Basketball.PointsPerGame"] = value;
      }
    }

    public string ReboundsPerGame
    {
      get
      {
        if (this.player.Properties["SportSpecific.Player.Basketball.ReboundsPerGame"] == null)
          return "";
        else
          return this.player.Properties["SportSpecific.Player.Basketball.ReboundsPerGame"].ToString();
      }
      set
      {
        this.player.Properties["SportSpecific.Player.Basketball.ReboundsPerGame"] = value;
      }
    }

    public string AssistsPerGame
    {
      // This getter casts directly, unlike the two above. A null value returns null, but a
      // non-string value, such as a number stored through SetValue, throws InvalidCastException.
      get { return (string)this.player.Properties["SportSpecific.Player.Basketball.AssistsPerGame"]; }
      set { 
        this.player.Properties["SportSpecific.Player.Basketball.AssistsPerGame"] = value; 
      }
    }

    public string Ranking {
      // Ranking uses the same direct cast, so it also returns null for a null value and throws for
      // a non-string value.
      get { return (string)this.player.Properties["SportSpecific.Player.Basketball.Ranking"]; }
      set {
        this.player.Properties["SportSpecific.Player.Basketball.Ranking"] = value;
      }
    }
    #endregion

    #region IMetadataAccessor Members

    /// <summary>
    /// Set a property of the collection by Key
    /// </summary>
    public void SetValue(string fieldKey, object value)
    {
      player.Properties[fieldKey] = value;
    }
    /// <summary>
    /// Get a property from the collection based on a Key.
    /// </summary>
    public object GetValue(string fieldKey)
    {
      // Keys that are not present return null here instead of being passed to the indexer.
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
        // The mapper field is not serialized, so after deserialization it is null and is recreated
        // here the next time Keys is read.
        if (this.fieldMetadataMapper == null)
          this.fieldMetadataMapper = new FieldMetadataMapper(this);
        return this.fieldMetadataMapper.Keys;
      }
    }

    public void SetFieldValue(string metadataKey, object value)
    {
      this.player.SetValue(metadataKey, value);
    }

    public object GetFieldValue(string metadataKey)
    {
      return this.player.Properties[metadataKey];
    }

    public object GetFieldValue(string metadataKey, object defaultValue)
    {
      // Any null from the lookup is replaced by defaultValue.
      object value = GetFieldValue(metadataKey);
      if (value == null)
        value = defaultValue;
      return value;
    }
    public Type GetFieldType(string metadataKey)
    {
      Type result = null;
      bool foundKeyInMapper = false;

      // Going through Keys makes sure the mapper exists before its GetFieldType call. When no key
      // matches, the player's own type lookup decides the result.
      foreach (string mapperKey in this.Keys)
      {
        if (mapperKey == metadataKey)
        {
          result = this.fieldMetadataMapper.GetFieldType(mapperKey);
          foundKeyInMapper = true;
        }
      }
      if (!foundKeyInMapper)
      {
        result = this.player.GetFieldType(metadataKey);
      }

      return result;
    }
    #endregion
  }
}
