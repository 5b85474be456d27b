/*
 * Exposes a player's hockey data by reading the PlayerObject's property store. The four text
 * properties go through GetText under fixed keys, and the edit and metadata methods read or write
 * the same store by whatever key they are given. Field types come from a FieldMetadataMapper built
 * lazily over this accessor, with the player's own types as the fallback. The mapper is not
 * serialized, so after deserialization it is rebuilt on first use.
 */
using System;
using System.Collections.Generic;
using EldaVo.ObjectModel;

namespace EldaVo.Objects
{
  /// <summary>
  /// Wraps a PlayerObject and reads hockey fields from its property store under
  /// "SportSpecific.Player.Hockey." keys.
  /// </summary>
  [Serializable]
  public class HockeyPlayerAccessor : IHockeyPlayerAccessor
  {
    #region Private Members
    private PlayerObject player;
    [NonSerialized]
    private FieldMetadataMapper fieldMetadataMapper;
    #endregion

    #region Constructor
    public HockeyPlayerAccessor(PlayerObject player)
    {
      // There is no null check: a null player fails on the first read or write.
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
    public string Shoots { get { return GetText("SportSpecific.Player.Hockey.Shoots"); } }

    public string ContractStatus { get { return GetText("SportSpecific.Player.Hockey.ContractStatus"); } }

    public string Salary { get { return GetText("SportSpecific.Player.Hockey.Salary"); } }

    public string Birthplace { get { return GetText("SportSpecific.Player.Hockey.Birthplace"); } }

    /// <summary>
    /// A missing value reads as an empty string, and any stored object through ToString.
    /// </summary>
    private string GetText(string fieldKey)
    {
      object value = this.player.Properties[fieldKey];
      // For example, a stored 5 reads as "5", and a missing key reads as "".
      return value == null ? "" : value.ToString();
    }
    #endregion

    #region IFieldEdit Members
    public void SetValue(string fieldKey, object value)
    {
      // Writes the property store directly, unlike SetFieldValue, which goes through the player's
      // SetValue.
      player.Properties[fieldKey] = value;
    }

    public object GetValue(string fieldKey)
    {
      return player.Properties[fieldKey];
    }
    #endregion

    #region IMetadataEditor Members
    /// <summary>
    /// Every use of the mapper goes through this getter rather than the field, so the lazy build is
    /// never skipped.
    /// </summary>
    private FieldMetadataMapper Mapper
    {
      get
      {
        if (this.fieldMetadataMapper == null)
          this.fieldMetadataMapper = new FieldMetadataMapper(this);
        return this.fieldMetadataMapper;
      }
    }

    public IEnumerable<string> Keys
    {
      get { return Mapper.Keys; }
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
      // A stored null also gives the default, because ?? cannot tell it apart from a missing key.
      return GetFieldValue(metadataKey) ?? defaultValue;
    }

    /// <summary>
    /// Hockey keys have the accessor's property types; other keys fall back to the player.
    /// </summary>
    public Type GetFieldType(string metadataKey)
    {
      return Mapper.GetFieldType(metadataKey) ?? this.player.GetFieldType(metadataKey);
    }
    #endregion
  }
}
