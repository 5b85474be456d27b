/*
 * Gives get and set access by key to a team's property dictionary through IFieldEdit, writing
 * straight into the wrapped team. It also lists, as name and text pairs, the properties whose key
 * names begin with ExternalKey.
 */
using System;
using System.Collections.Generic;
using EldaVo.ObjectModel;

namespace EldaVo.Objects
{
    [Serializable]
    public class  ExternalKeyTeamAccessor : IFieldEdit
    {
        private TeamObject _team;

        public ExternalKeyTeamAccessor(TeamObject team)
        {
            _team = team;
        }

        public List<KeyValuePair<string, string>> AdditionalExternalKeys
        {
            get
            {
                string keyName;
                // A new list is built on each read, so changing it does not alter the team's
                // properties.
                List<KeyValuePair<string, string>> keys = new List<KeyValuePair<string, string>>();
                foreach (object key in _team.Properties.Keys)
                {
                    keyName = key.ToString();
                    if (keyName.StartsWith("ExternalKey"))
                    {
                        keys.Add(new KeyValuePair<string, string>(keyName,
                            _team.Properties[key].ToString()));
                    }
                }
                return keys;
            }
        }

        #region IFieldEdit Members

        public void SetValue(string fieldKey, object value)
        {
            _team.Properties[fieldKey] = value;
        }

        public object GetValue(string fieldKey)
        {
            // A missing key gives null rather than an exception, so null can mean absent or stored
            // as null.
            if(_team.Properties.ContainsKey(fieldKey) == false)
                return null;
            return _team.Properties[fieldKey];
        }

        #endregion
    }
}
