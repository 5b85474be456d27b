/*
 * Keeps a map from user group keys to default heading group ids and persists it as XML. The
 * parsing constructor fills the map from a settings string. AsXml writes the map back using the
 * same element and attribute names. Each SetHeadingGroupForUserGroup call pushes the complete XML
 * to the user reference, so the reference is given the whole current map rather than a change.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Schema;
using EldaVo.ObjectModel;

namespace EldaVo.Objects
{
    internal class DefaultHeadingsGroups : IDefaultHeadingsGroups
    {
        #region Private Constants

        private const string DictionaryKey = "Dictionary";
        private const string DefaultHeadingsGroupKey = "DefaultHeadingsGroup";
        /// <summary>
        /// The same attribute name is used for reading and writing, so renaming it would stop
        /// stored settings from being read back.
        /// </summary>
        private const string UserGroupIdKey = "SideOfBallId";
        private const string HeadingsGroupIdKey = "HeadingsGroupId";

        #endregion

        #region Private Fields

        /// <summary>
        /// An absent key is not an error; GetHeadingGroupForUserGroup reports it as Guid.Empty.
        /// </summary>
        private Dictionary<ItemKey, Guid> defaultHeadingsGroupsDictionary = new Dictionary<ItemKey, Guid>();
        private UserReference userReference;

        #endregion

        #region Constructors

        internal DefaultHeadingsGroups(UserReference userReference)
        {
            this.userReference = userReference;
        }

        internal DefaultHeadingsGroups(UserReference userReference, string xmlSettings) : this(userReference)
        {
            var document = new XmlDocument();
            // Turns off resolving external resources while the settings string is loaded.
            document.XmlResolver = null;
            document.LoadXml(xmlSettings);

            // Only the first Sections element found anywhere in the document is used; without one,
            // the map stays empty.
            var section = (XmlElement) document.SelectSingleNode("//Sections");
            if (section == null)
            {
                return;
            }

            // Searches all descendants, so the entries AsXml nests under Dictionary are found.
            var headingsGroups = section.GetElementsByTagName(DefaultHeadingsGroupKey);

            foreach (XmlNode headingsGroup in headingsGroups)
            {
                // Each entry is parsed on its own, and a failure skips only that entry. A missing
                // attribute gives a null node, a non-Guid value fails to parse, and a repeated
                // user group makes Add throw. In every case the first stored value wins.
                try
                {
                    var userGroupId =
                        new ItemKey(new Guid(headingsGroup.Attributes.GetNamedItem(UserGroupIdKey).Value));
                    var headingsGroupId = new Guid(headingsGroup.Attributes.GetNamedItem(HeadingsGroupIdKey).Value);

                    defaultHeadingsGroupsDictionary.Add(userGroupId, headingsGroupId);
                }
                catch (Exception)
                {
                }
            }
        }

        #endregion

        #region Protected Constructors

        /// <summary>
        /// Restores the map alone; userReference is not set here.
        /// </summary>
        protected DefaultHeadingsGroups(SerializationInfo info, StreamingContext context)
        {
            defaultHeadingsGroupsDictionary =
                (Dictionary<ItemKey, Guid>) info.GetValue(DictionaryKey,
                    typeof (Dictionary<ItemKey, Guid>));
        }

        #endregion

        #region Internal Properties

        /// <summary>
        /// Produces Sections &gt; Dictionary &gt; one DefaultHeadingsGroup per entry, in dictionary
        /// enumeration order. The parser reads the key back with new Guid, so an entry round-trips
        /// only if the key's text is a Guid string.
        /// </summary>
        internal string AsXml
        {
            get
            {
                var document = new XmlDocument();
                var section = document.CreateElement("Sections");

                document.AppendChild(section);

                var dictionary = document.CreateElement(DictionaryKey);

                section.AppendChild(dictionary);

                foreach (KeyValuePair<ItemKey, Guid> item in defaultHeadingsGroupsDictionary)
                {
                    var headingsGroup = document.CreateElement(DefaultHeadingsGroupKey);
                    headingsGroup.SetAttribute(UserGroupIdKey, item.Key.ToString());
                    headingsGroup.SetAttribute(HeadingsGroupIdKey, item.Value.ToString());

                    dictionary.AppendChild(headingsGroup);
                }

                return document.InnerXml;
            }
        }

        #endregion

        #region Public Methods

        public Guid GetHeadingGroupForUserGroup(ItemKey userGroupId)
        {
            return defaultHeadingsGroupsDictionary.ContainsKey(userGroupId)
                ? defaultHeadingsGroupsDictionary[userGroupId]
                : Guid.Empty;
        }

        /// <summary>
        /// Adds or overwrites the entry, then regenerates the full XML and hands it to the user
        /// reference.
        /// </summary>
        public void SetHeadingGroupForUserGroup(ItemKey userGroupId, Guid headingGroupId)
        {
            if (defaultHeadingsGroupsDictionary.ContainsKey(userGroupId))
            {
                defaultHeadingsGroupsDictionary[userGroupId] = headingGroupId;
            }
            else
            {
                defaultHeadingsGroupsDictionary.Add(userGroupId, headingGroupId);
            }

            userReference.SetDefaultHeadingsGroupsSettingsXML(AsXml);
        }

        public XmlSchema GetSchema()
        {
            return null;
        }

        #endregion
    }
}
