/*
 * Wraps a PlayerObject to expose football values stored under fixed keys in its Properties, with
 * the same key-based access and lazily built field mapper as the baseball and basketball
 * accessors. Both named getters turn a null value into an empty string.
 */
using System;
using System.Collections.Generic;
using EldaVo.ObjectModel;

namespace EldaVo.Objects
{
  [Serializable]
  public class FootballPlayerAccessor : IFootballPlayerAccessor
  {
    #region Private Members
    private PlayerObject player;
    [NonSerialized]
    private FieldMetadataMapper fieldMetadataMapper;
    #endregion

    #region Constructor
    /// <summary>
    /// Only the reference is kept, so edits made through this accessor change the wrapped player
    /// itself.
    /// </summary>
    public FootballPlayerAccessor(PlayerObject player)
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
    public string FortySpeed
    {
      get
      {
        if (this.player.Properties["SportSpecific.Player.Football.FortySpeed"] == null)
          return "";
        else
          return this.player.Properties["SportSpecific.Player.Football.FortySpeed"].ToString();
      }
      set
      {
        this.player.Properties["SportSpecific.Player.Football.FortySpeed"] = value;
      }
    }

    public string JerseyKey
    {
      get
      {
        // Any non-null value is returned through ToString, so a JerseyKey stored as a non-string
        // object through SetValue still reads back as text.
        if (this.player.Properties["SportSpecific.Player.Football.JerseyKey"] == null)
          return "";
        else
          return this.player.Properties["SportSpecific.Player.Football.JerseyKey"].ToString();
      }
      set
      {
        this.player.Properties["SportSpecific.Player.Football.JerseyKey"] = value;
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
      // A missing key gives null here, whereas GetFieldValue below reads the indexer without this
      // check.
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
        // The mapper is built lazily because its field is not serialized, and because it is
        // constructed over this accessor.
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
      // A null value is swapped for defaultValue. For example, a FortySpeed stored as null, read
      // with the default "n/a", returns "n/a".
      object value = GetFieldValue(metadataKey);
      if (value == null)
        value = defaultValue;
      return value;
    }
    public Type GetFieldType(string metadataKey)
    {
      Type result = null;
      bool foundKeyInMapper = false;

      // Reading Keys first makes sure the mapper is non-null at the GetFieldType call. A key the
      // mapper lacks falls back to the player's own lookup.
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
