using System;
using System.Collections.Generic;
using System.Xml;
using EldaVo.ObjectModel;

namespace EldaVo.Objects
{
    /// <summary>
    /// Maps a user-group key to its default overlay-template id and saves the whole map to the
    /// user's settings after each change.
    /// </summary>
    internal class DefaultOverlayTemplates : IDefaultOverlayTemplates
    {
        #region Private Constants

        private const string DictionaryKey = "Dictionary";
        private const string DefaultOverlayTemplateKey = "DefaultOverlayTemplate";
        private const string UserGroupIdKey = "UserGroupId";
        private const string OverlayTemplateIdKey = "OverlayTemplateId";

        #endregion

        #region Private Fields

        private Dictionary<ItemKey, Guid> defaultOverlayTemplatesDictionary = new Dictionary<ItemKey, Guid>();
        private UserReference userReference;

        #endregion

        #region Constructors

        internal DefaultOverlayTemplates(UserReference userReference)
        {
            this.userReference = userReference;
        }

        internal DefaultOverlayTemplates(UserReference userReference, string xmlSettings) : this(userReference)
        {
            var document = new XmlDocument();
            // With no resolver, DTDs or external entities in the settings string are never
            // fetched.
            document.XmlResolver = null;
            document.LoadXml(xmlSettings);

            // Searches the whole document, so Sections can sit at any depth; without it the map
            // stays empty.
            var section = (XmlElement) document.SelectSingleNode("//Sections");
            if (section == null)
            {
                return;
            }

            // Finds entries at any depth under Sections, which covers the Dictionary wrapper
            // written by AsXml.
            var overlayTemplates = section.GetElementsByTagName(DefaultOverlayTemplateKey);

            foreach (XmlNode overlayTemplate in overlayTemplates)
            {
                try
                {
                    // A missing attribute, a bad Guid or a duplicate user group throws, and the
                    // catch skips only that entry.
                    var userGroupId =
                        new ItemKey(new Guid(overlayTemplate.Attributes.GetNamedItem(UserGroupIdKey).Value));
                    var overlayTemplateId = new Guid(overlayTemplate.Attributes.GetNamedItem(OverlayTemplateIdKey).Value);

                    defaultOverlayTemplatesDictionary.Add(userGroupId, overlayTemplateId);
                }
                catch (Exception)
                {
                }
            }
        }

        #endregion

        #region Internal Properties

        internal string AsXml
        {
            get
            {
                var document = new XmlDocument();
                var section = document.CreateElement("Sections");

                document.AppendChild(section);

                var dictionary = document.CreateElement(DictionaryKey);

                section.AppendChild(dictionary);

                foreach (KeyValuePair<ItemKey, Guid> item in defaultOverlayTemplatesDictionary)
                {
                    var overlayTemplate = document.CreateElement(DefaultOverlayTemplateKey);
                    // The key is written through ToString and parsed back as a Guid, so ItemKey
                    // must print as a Guid.
                    overlayTemplate.SetAttribute(UserGroupIdKey, item.Key.ToString());
                    overlayTemplate.SetAttribute(OverlayTemplateIdKey, item.Value.ToString());

                    dictionary.AppendChild(overlayTemplate);
                }

                return document.InnerXml;
            }
        }

        #endregion

        #region Public Methods

        public Guid GetOverlayTemplateForUserGroup(ItemKey userGroupId)
        {
            // A missing user group yields Guid.Empty, never an exception.
            return defaultOverlayTemplatesDictionary.ContainsKey(userGroupId)
                ? defaultOverlayTemplatesDictionary[userGroupId]
                : Guid.Empty;
        }

        public void SetOverlayTemplateForUserGroup(ItemKey userGroupId, Guid overlayTemplateId)
        {
            if (defaultOverlayTemplatesDictionary.ContainsKey(userGroupId))
            {
                defaultOverlayTemplatesDictionary[userGroupId] = overlayTemplateId;
            }
            else
            {
                defaultOverlayTemplatesDictionary.Add(userGroupId, overlayTemplateId);
            }

            // Every call rewrites the full XML, including when the value is unchanged.
            userReference.SetDefaultOverlayTemplatesSettingsXML(AsXml);
        }

        #endregion
    }
}
