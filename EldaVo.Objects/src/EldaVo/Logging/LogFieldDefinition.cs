/*
 * Describes one loggable field: a field key, an optional hotkey and a list of selectable values,
 * all kept as entries of the SimplePropertySet base under string keys. The field key is resolved
 * against StandardFieldMetabase to reach a FieldObject. Values can be limited to particular teams
 * through a team-to-values map, which is created the first time any team member reads it.
 * GetTeamValues merges the common values with a team's own values. The hotkey checks search the
 * field's own hotkey and then the hotkey of every value.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using EldaVo.Objects;
using EldaVo.Utils.Properties;

namespace EldaVo.Logging
{
    [Serializable]
  public class LogFieldDefinition : SimplePropertySet, ILogFieldDefinition, ILogFieldTeamInfo
  {
    #region Constants

    /// <summary>
    /// Property-set keys under which each piece of state is stored in the base and looked up again.
    /// </summary>
    private static readonly string FieldKeyKey = "_FieldKeyKey";
    private static readonly string HotKeyKey = "_HotKeyKey";
    private static readonly string LogFieldValueTypeKey = "_LogFieldValueTypeKey";
    private static readonly string FieldValuesKeyKey = "_FieldValuesKeyKey";
    private static readonly string TeamSpecificFieldValuesMapKey = "TeamSpecificFieldValuesMapKey";
    private static readonly string IsOffensiveFieldKey = "_IsOffensiveFieldKey";
    private static readonly string IsDefensiveFieldKey = "_IsDefensiveFieldKey";

    #endregion

    #region Fields

    /// <summary>
    /// Cache of the metabase lookup; since it is not serialized, it is null after deserialization
    /// until the Field getter fills it again from FieldKey.
    /// </summary>
    [NonSerialized]
    private FieldObject field;

    #endregion

    #region Constructors

    public LogFieldDefinition(string fieldKey) : this(fieldKey, null) {}

    public LogFieldDefinition(string fieldKey, HotKey key) : this(fieldKey, key, null) {}

    /// <summary>
    /// A null fieldValues is not stored, and FieldValues then creates an empty list on first read.
    /// The Field lookup runs here and again lazily in Field.
    /// </summary>
    public LogFieldDefinition(string fieldKey, HotKey key, List<ILogFieldValue> fieldValues)
    {
      base[FieldKeyKey] = fieldKey;
      base[HotKeyKey] = key;
      if (fieldValues != null)
      {
        base[FieldValuesKeyKey] = fieldValues;
      }
      field = StandardFieldMetabase.FieldMetabase[fieldKey] as FieldObject;
    }

    /// <summary>
    /// Constructors for the Serializable framework.
    /// <seealso cref="http://support.microsoft.com/kb/q324650"/>
    /// </summary>
    protected LogFieldDefinition(SerializationInfo info, StreamingContext context) : base(info, context) {}

    #endregion

    #region Properties

    public string FieldKey
    {
      get
      {
        return base[FieldKeyKey] as string;
      }
    }

    /// <summary>
    /// Null when the metabase lookup yields no FieldObject, and the lookup is then retried on every
    /// read. IsOffensiveField and IsDefensiveField dereference it directly, so they need a resolved
    /// field.
    /// </summary>
    public FieldObject Field
    {
      get
      {
        if (field == null)
        {
          field = StandardFieldMetabase.FieldMetabase[this.FieldKey] as FieldObject;
        }
        return field;
      }
    }

    public LogFieldValueType LogFieldValueType
    {
      get
      {
        return (LogFieldValueType)base[LogFieldValueTypeKey, LogFieldValueType.Default];
      }
      set
      {
        base[LogFieldValueTypeKey] = value;
      }
    }

    public HotKey HotKey
    {
      get
      {
        return base[HotKeyKey, null] as HotKey;
      }
      set
      {
        base[HotKeyKey] = value;
      }
    }

    /// <summary>
    /// Creates and stores an empty list on first read, so the list returned is the stored one and
    /// additions made through it persist.
    /// </summary>
    public List<ILogFieldValue> FieldValues
    {
      get
      {
        if (!base.ContainsKey(FieldValuesKeyKey))
        {
          base[FieldValuesKeyKey] = new List<ILogFieldValue>();
        }
        return base[FieldValuesKeyKey] as List<ILogFieldValue>;
      }
    }

    /// <summary>
    /// Reading this creates and stores an empty team map if none exists, which switches
    /// GetTeamValues from returning FieldValues directly to its filtering path.
    /// </summary>
    public bool HasTeamSpecificValues
    {
      get
      {
        Dictionary<Objects.ITeamReference, List<ILogFieldValue>> map = GetTeamSpecificValuesMap;
        foreach (List<ILogFieldValue> list in map.Values)
        {
          if (list.Count > 0)
          {
            return true;
          }
        }
        return false;
      }
    }

    /// <summary>
    /// Kept on the FieldObject, not in this property set.
    /// </summary>
    public bool IsOffensiveField
    {
      get
      {
        return Field.IsOffensiveField;
      }
      set
      {
        Field.IsOffensiveField = value;
      }
    }

    public bool IsDefensiveField
    {
      get
      {
        return Field.IsDefensiveField;
      }
      set
      {
        Field.IsDefensiveField = value;
      }
    }

    #endregion

    #region Methods

    /// <summary>
    /// With no team map yet, returns the FieldValues list itself, not a copy. Otherwise builds a
    /// new list in FieldValues order: each value not marked team-specific, plus team-specific
    /// values found by reference in this team's list. E.g. values [v1, v2] with only v2
    /// team-specific and map {T1: [v2]} give [v1, v2] for T1 and [v1] for T2.
    /// </summary>
    public List<ILogFieldValue> GetTeamValues(Objects.ITeamReference team)
    {
      if (!base.ContainsKey(TeamSpecificFieldValuesMapKey))
      {
        return this.FieldValues;
      }
      List<ILogFieldValue> result = new List<ILogFieldValue>();
      Dictionary<Objects.ITeamReference, List<ILogFieldValue>> map = GetTeamSpecificValuesMap;
      foreach (ILogFieldValue fieldValue in this.FieldValues)
      {
        if (!fieldValue.IsTeamSpecific)
        {
          result.Add(fieldValue);
        }
        else if (map.ContainsKey(team))
        {
          foreach (ILogFieldValue fieldValue2 in map[team])
          {
            if (fieldValue == fieldValue2 && !result.Contains(fieldValue2))
            {
              result.Add(fieldValue2);
            }
          }
        }
      }
      return result;
    }

    /// <summary>
    /// Stores the caller's list object itself, so later edits to that list show up in the map.
    /// </summary>
    public void SetTeamValue(Objects.ITeamReference team, List<ILogFieldValue> fieldValues)
    {
      Dictionary<Objects.ITeamReference, List<ILogFieldValue>> map = GetTeamSpecificValuesMap;
      map[team] = fieldValues;
    }

    /// <summary>
    /// Creates the team's list if needed, adds the value at most once, and returns the stored list.
    /// </summary>
    public List<ILogFieldValue> AddTeamValue(Objects.ITeamReference team, ILogFieldValue fieldValue)
    {
      Dictionary<Objects.ITeamReference, List<ILogFieldValue>> map = GetTeamSpecificValuesMap;
      if (!map.ContainsKey(team))
      {
        map[team] = new List<ILogFieldValue>();
      }
      List<ILogFieldValue> list = map[team];
      if (!list.Contains(fieldValue))
      {
        list.Add(fieldValue);
      }
      return list;
    }

    /// <summary>
    /// Returns null when the team has no entry; otherwise returns the team's list after removing
    /// the value if it was present.
    /// </summary>
    public List<ILogFieldValue> RemoveTeamValue(Objects.ITeamReference team, ILogFieldValue fieldValue)
    {
      Dictionary<Objects.ITeamReference, List<ILogFieldValue>> map = GetTeamSpecificValuesMap;
      if (!map.ContainsKey(team))
      {
        return null;
      }
      List<ILogFieldValue> list = map[team];
      if (list.Contains(fieldValue))
      {
        list.Remove(fieldValue);
      }
      return list;
    }

    /// <summary>
    /// Makes teamList exactly the set of teams holding the value. The value is first removed from
    /// each other team's list, then added once to each listed team. The removals change only lists,
    /// not the dictionary, so enumerating the map meanwhile is allowed; new entries are added in
    /// the second loop, after enumeration ends.
    /// </summary>
    public void SetValueForTeams(ILogFieldValue fieldValue, IList<Objects.ITeamReference> teamList)
    {
      Dictionary<Objects.ITeamReference, List<ILogFieldValue>> map = GetTeamSpecificValuesMap;
      foreach (var mapItem in map)
      {
        if (mapItem.Value.Contains(fieldValue) && !teamList.Contains(mapItem.Key))
        {
          mapItem.Value.Remove(fieldValue);
        }
      }
      foreach (Objects.ITeamReference team in teamList)
      {
        if (!map.ContainsKey(team))
        {
          map[team] = new List<ILogFieldValue>();
        }
        List<ILogFieldValue> list = map[team];
        if (!list.Contains(fieldValue))
        {
          list.Add(fieldValue);
        }
      }
    }

    /// <summary>
    /// Teams without an entry are skipped.
    /// </summary>
    public void RemoveValueForTeams(ILogFieldValue fieldValue, IList<Objects.ITeamReference> teamList)
    {
      Dictionary<Objects.ITeamReference, List<ILogFieldValue>> map = GetTeamSpecificValuesMap;
      foreach (Objects.ITeamReference team in teamList)
      {
        if (map.ContainsKey(team))
        {
          List<ILogFieldValue> list = map[team];
          if (list.Contains(fieldValue))
          {
            list.Remove(fieldValue);
          }
        }
      }
    }

    /// <summary>
    /// Removes the value from every team's list and leaves emptied lists in place.
    /// </summary>
    public void ClearValueForTeams(ILogFieldValue fieldValue)
    {
      Dictionary<Objects.ITeamReference, List<ILogFieldValue>> map = GetTeamSpecificValuesMap;
      foreach (var mapItem in map)
      {
        if (mapItem.Value.Contains(fieldValue))
        {
          mapItem.Value.Remove(fieldValue);
        }
      }
    }

    /// <summary>
    /// Returns a new list of the teams whose lists contain the value; it is empty when none do.
    /// </summary>
    public IList<Objects.ITeamReference> GetTeamsForValue(ILogFieldValue fieldValue)
    {
      List<Objects.ITeamReference> result = new List<Objects.ITeamReference>();
      Dictionary<Objects.ITeamReference, List<ILogFieldValue>> map = GetTeamSpecificValuesMap;
      foreach (var mapItem in map)
      {
        if (mapItem.Value.Contains(fieldValue))
        {
          result.Add(mapItem.Key);
        }
      }
      return result;
    }

    #region Hotkey Counts

    public bool ContainsHotKey(HotKey key)
    {
      return ContainsHotKey(key, new HotKeyComparerDelegate(ContainsHotKeyComparer));
    }

    public bool ContainsGlobalHotKey(HotKey key)
    {
      return ContainsHotKey(key, new HotKeyComparerDelegate(ContainsGlobalHotKeyComparer));
    }

    private bool ContainsHotKeyComparer(HotKey key, HotKey passedKey)
    {
      return key == passedKey;
    }

    private bool ContainsGlobalHotKeyComparer(HotKey key, HotKey passedKey)
    {
    // The same key-and-modifier match as ==, plus the value's hotkey must be marked global.
    return key == passedKey && key.IsGlobal;
    }

    /// <summary>
    /// The field's own hotkey is compared with == before the comparer is used, so a match there
    /// counts for the global search too, whatever its IsGlobal flag. Value hotkeys are then tested
    /// with the given comparer.
    /// </summary>
    private bool ContainsHotKey(HotKey key, HotKeyComparerDelegate comparer)
    {
      if (this.HotKey == key)
      {
        return true;
      }

      IList<ILogFieldValue> fieldValues = this.FieldValues;
      foreach (ILogFieldValue logFieldValue in fieldValues)
      {
        if (comparer(logFieldValue.HotKey, key))
        {
          return true;
        }
      }
      return false;
    }

    private delegate bool HotKeyComparerDelegate(HotKey key, HotKey passedKey);

    #endregion

    /// <summary>
    /// Gets the map from teams to log field values unique to them.
    /// </summary>
    private Dictionary<Objects.ITeamReference, List<ILogFieldValue>> GetTeamSpecificValuesMap
    {
        // Creates and stores an empty map on first access, so even a read-only caller leaves the
        // map present.
        get
        {
            Dictionary<Objects.ITeamReference, List<ILogFieldValue>> map = null;
            if (!base.ContainsKey(TeamSpecificFieldValuesMapKey))
            {
                map = new Dictionary<Objects.ITeamReference, List<ILogFieldValue>>();
                base[TeamSpecificFieldValuesMapKey] = map;
            }
            else
            {
                map = base[TeamSpecificFieldValuesMapKey] as Dictionary<Objects.ITeamReference, List<ILogFieldValue>>;
            }
            return map;
        }
    }

    /// <summary>
    /// Empty when no FieldObject was resolved for the key.
    /// </summary>
    public override string ToString()
    {
      if (Field == null)
      {
        return String.Empty;
      }
      return Field.ToString();
    }

    #endregion
  }
}
