using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;

using EldaVo.Utils;
using EldaVo.ObjectModel;
using EldaVo.Objects;

namespace EldaVo.Logging
{
	/// <summary>
	/// Defines a simple logging interface for defining a logger
	/// </summary>
	[Serializable]
    public class SimpleLogTemplate : ObjectReference, ILogTemplate
    {
        #region Member Data

        IList<ILogFieldDefinition> logFields;
		bool showPlayerTracking;

        HotKey tagButton;
        HotKey deleteButton;
        HotKey closeAllButton;
        HotKey cancelAllButton;
        HotKey strengthStamperButton;
        HotKey strengthStamperButtonPrev;
        HotKey clockHotKey;
        string concatFieldKey;
        string strengthFieldKey;

        public List<IClipFilter> LoggingEvents
        {
            get { return _loggingEvents; }
        }

        public List<IClipFilter> LoggingIntervals
        {
            get { return _loggingIntervals; }
        }

        List<IClipFilter> _loggingEvents = new List<IClipFilter>();
        List<IClipFilter> _loggingIntervals = new List<IClipFilter>();

        public bool IsHockeyTemplate
        {
            get { return isHockeyTemplate; }
            set { isHockeyTemplate = value; }
        }
        bool isHockeyTemplate;

        public bool IsBasketballTemplate
        {
            get { return _isBasketballTemplate; }
            set { _isBasketballTemplate = value; }
        }
        bool _isBasketballTemplate;
        bool _useClassicStyle;

        #endregion

        #region Constructor/Iniitializers

		/// <summary>
		/// Copy constructor.
		/// </summary>
		/// <param name="template">The template to copy</param>
		public SimpleLogTemplate(ILogTemplate template)
			:base(template)
		{
			InitTemplate();
			// A new list of the same field definitions, so adding or removing fields on the copy
			// leaves the source alone.
			this.logFields = new List<ILogFieldDefinition>(template.LogFields);
			this.showPlayerTracking = template.ShowPlayerTracking;
			this.tagButton = template.TagHotkey;
			this.deleteButton = template.DeleteHotkey;
			this.closeAllButton = template.CloseAllHotkey;
			this.cancelAllButton = template.CancelAllHotkey;
			this.strengthStamperButton = template.StrengthStamperHotkey;
			this.strengthStamperButtonPrev = template.StrengthStamperHotkeyPrev;
			this.clockHotKey = template.ClockHotKey;
			this.concatFieldKey = template.ConcatFieldKey;
			this.strengthFieldKey = template.StrengthFieldKey;
			this._useClassicStyle = template.UseClassicStyle;

			// The events, intervals and sport flags are not part of ILogTemplate.
			SimpleLogTemplate simpleTemplate = template as SimpleLogTemplate;
			if (simpleTemplate != null)
			{
				this._loggingEvents.AddRange(simpleTemplate.LoggingEvents);
				this._loggingIntervals.AddRange(simpleTemplate.LoggingIntervals);
				this.isHockeyTemplate = simpleTemplate.IsHockeyTemplate;
				this._isBasketballTemplate = simpleTemplate.IsBasketballTemplate;
			}
		}

        /// <summary>
        /// Initializes a new instance of the SimpleLogTemplate class
        /// </summary>
        public SimpleLogTemplate()
        {
            InitTemplate();
        }

		/// <summary>
		/// Deserializing ctor.
		/// </summary>
		/// <param name="info">Serialization info</param>
		/// <param name="context">The streaming context</param>
		protected SimpleLogTemplate(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			// LogFields and ShowPlayerTracking are read without a fallback, so a stream lacking
			// either key fails the whole deserialization.
			this.logFields = info.GetValue("LogFields", typeof(IList<ILogFieldDefinition>)) as IList<ILogFieldDefinition>;
			this.showPlayerTracking = (bool)info.GetValue("ShowPlayerTracking", typeof(bool));
            // Each later key is read in its own try block, so a stream written before that key
            // existed still loads and the missing value falls back to an empty hotkey or string.
            try
            {
                this.tagButton = (HotKey)info.GetValue("TagButton", typeof(HotKey));
                this.deleteButton = (HotKey)info.GetValue("DeleteButton", typeof(HotKey));
            }
            catch
            {
                // Tag and delete are read together, so if either key is missing both revert to
                // empty, even when the first one was present.
                this.tagButton = HotKey.Empty;
                this.deleteButton = HotKey.Empty;
            }

            try
            {
                this.closeAllButton = (HotKey)info.GetValue("CloseAllButton", typeof(HotKey));
                this.cancelAllButton = (HotKey)info.GetValue("CancelAllButton", typeof(HotKey));
            }
            catch
            {
                this.closeAllButton = HotKey.Empty;
                this.cancelAllButton = HotKey.Empty;
            }

            try
            {
                this.strengthStamperButton = (HotKey)info.GetValue("StrengthStamperButton", typeof(HotKey));
            }
            catch
            {
                this.strengthStamperButton = HotKey.Empty;
            }

            try
            {
                this.strengthStamperButtonPrev = (HotKey)info.GetValue("StrengthStamperButtonPrev", typeof(HotKey));
            }
            catch
            {
                this.strengthStamperButtonPrev = HotKey.Empty;
            }

            try
            {
                this.concatFieldKey = (string)info.GetValue("ConcatFieldKey", typeof(string));
            }
            catch
            {
                this.concatFieldKey = "";
            }

            try
            {
                this.clockHotKey = (HotKey)info.GetValue("ClockHotKey", typeof(HotKey));
            }
            catch
            {
                this.clockHotKey = HotKey.Empty;
            }

            try
            {
                this.strengthFieldKey = (string)info.GetValue("StrengthFieldKey", typeof(string));
            }
            catch
            {
                this.strengthFieldKey = "";
            }


            try
            {
                // The key name differs from the property name UseClassicStyle, so keep this string
                // as is or existing saved templates lose the setting.
                this._useClassicStyle = (bool)info.GetValue("UseSimpleStrengthControl", typeof(bool));
            }
            catch
            {
                _useClassicStyle = false;
            }
		}

		/// <summary>
		/// Initializes the template.
		/// </summary>
		protected void InitTemplate()
		{
			// InitTemplate does not set strengthStamperButtonPrev or strengthFieldKey, so they
			// keep their default values after construction.
			this.logFields = new List<ILogFieldDefinition>();
            this.tagButton = HotKey.Empty;
            this.deleteButton = HotKey.Empty;
            this.closeAllButton = HotKey.Empty;
            this.cancelAllButton = HotKey.Empty;
            clockHotKey = HotKey.Empty;
            this.strengthStamperButton = HotKey.Empty;
            concatFieldKey = "";
            _useClassicStyle = false;
		}

        #endregion

        #region ISerializable Members

        /// <summary>
        /// Defines the Data that we need to deserialize the object.
        /// </summary>
        /// <param name="info">Serialized info</param>
        /// <param name="context">The streaming context</param>
        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Every key written here must match a key read in the deserializing constructor; a
            // renamed key is silently replaced by its fallback on load.
            base.GetObjectData(info, context);
            info.AddValue("LogFields", logFields);
            info.AddValue("ShowPlayerTracking", showPlayerTracking);
            info.AddValue("TagButton", tagButton);
            info.AddValue("DeleteButton", deleteButton);
            info.AddValue("ClockHotKey", clockHotKey);
            info.AddValue("CloseAllButton", closeAllButton);
            info.AddValue("CancelAllButton", cancelAllButton);
            info.AddValue("ConcatFieldKey", concatFieldKey);
            info.AddValue("StrengthFieldKey", strengthFieldKey);
            info.AddValue("StrengthStamperButton", strengthStamperButton);
            info.AddValue("StrengthStamperButtonPrev", strengthStamperButtonPrev);
            info.AddValue("UseSimpleStrengthControl", _useClassicStyle);
        }

        #endregion

		/// <summary>
		/// Sets the name of this object.
		/// </summary>
		/// <param name="name">The name</param>
		public void SetName(string name)
		{
			base.Name = name;
		}

		/// <summary>
		/// Gets the log field items of this template.
		/// </summary>
		public IList<ILogFieldDefinition> LogFields
		{
			get { return logFields; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether to show player tracking.
		/// </summary>
		public bool ShowPlayerTracking
		{
			get { return showPlayerTracking; }
			set { showPlayerTracking = value; }
		}

        /// <summary>
        /// Gets the schema of this object.
        /// </summary>
        /// <returns>The schema</returns>
		public override XmlSchema GetSchema()
		{
			return null;
		}

        /// <summary>
        /// Reads the xml of this object.
        /// </summary>
        /// <param name="reader">The xmlreader</param>
		public override void ReadXml(XmlReader reader)
		{
			base.ReadXml(reader);

			// Read the xml of the fields now: one definition for each LogField element, by its
			// key, hotkey and value type as WriteXml writes them.
			this.logFields = new List<ILogFieldDefinition>();
			if (reader.IsStartElement("LogFields") && !reader.IsEmptyElement)
			{
				reader.ReadStartElement("LogFields");
				while (reader.IsStartElement("LogField"))
				{
					string hotKey = reader.GetAttribute("HotKey");
					LogFieldDefinition logField = new LogFieldDefinition(reader.GetAttribute("FieldKey"), hotKey == null ? null : new HotKey(hotKey));
					logField.LogFieldValueType = (LogFieldValueType)Enum.Parse(typeof(LogFieldValueType), reader.GetAttribute("LogFieldValueType"));
					this.logFields.Add(logField);
					reader.Skip();
				}
				reader.ReadEndElement();
			}

			// The events and intervals need a clip type store, so ReadInfoFromXml reads them from
			// the xml text; here they are passed over up to the end of this template's element.
			while (this.IsInsideXmlElement(reader))
			{
				reader.Skip();
			}
			this.ReadPastEndElement(reader);
		}

        /// <summary>
        /// Reads the xml config of this template
        /// </summary>
        /// <param name="xmldata"></param>
        public void ReadInfoFromXml(string xmldata, ClipTypeStore clipTypeStore)
        {
            // Both lists are cleared first, so a failed parse leaves them empty or partly filled
            // rather than keeping the previous contents.
            _loggingEvents.Clear();
            _loggingIntervals.Clear();

            // Read Xml data
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xmldata);
            var loggingEvents = doc.SelectNodes("/SimpleLogTemplate/HockeyLoggingTemplate/Events/LoggingEvent");
            var loggingIntervals = doc.SelectNodes("/SimpleLogTemplate/HockeyLoggingTemplate/Intervals/LoggingInterval");

            foreach (XmlNode node in loggingEvents)
            {
                // Both the id and group attributes are required; a missing one throws, and group
                // must be parsable by Boolean.Parse ("True" or "false").
                string eventID = node.Attributes["id"].Value;
                bool isAGroup = Boolean.Parse(node.Attributes["group"].Value);

                if (isAGroup)
                {
                    //Group
                    ClipTypeGroup clipTypeGroup = null;
                    // An unknown group name is skipped silently, but an unknown event id is still
                    // added with whatever GetClipTypeById returns for it.
                    clipTypeStore.ClipTypeGroups.TryGetValue(eventID, out clipTypeGroup);
                    if (clipTypeGroup != null)
                        LoggingEvents.Add(clipTypeGroup);
                }
                else
                {
                    //break
                    if (eventID == "linebreak")
                    {
                        // A line break is a placeholder clip with an empty Guid, recognised again
                        // in WriteXml only by this exact name.
                        var breakEvent = new ClipType(Guid.Empty, "-- Line Break --");
                        _loggingEvents.Add(breakEvent);
                    }
                    //Event
                    else
                    {
            			IClipType eventClip = clipTypeStore.GetClipTypeById(new Guid(eventID), false);
            			_loggingEvents.Add(eventClip);
                    }
                }
            }

            foreach (XmlNode node in loggingIntervals)
            {
                string eventID = node.Attributes["id"].Value;
                IClipType eventClip = clipTypeStore.GetClipTypeById(new Guid(eventID), false);
                _loggingIntervals.Add(eventClip);
            }
        }

        /// <summary>
        /// Writes the id, name and log fields of this template, then its logging events and
        /// intervals, as xml.
        /// </summary>
        /// <param name="writer">The xmlwriter</param>
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);

            // The log fields are written by key, hotkey and value type, which is what ReadXml reads
            // back into field definitions.
            writer.WriteStartElement("LogFields");
            foreach (ILogFieldDefinition logField in this.InternalLogFieldItems)
            {
                writer.WriteStartElement("LogField");
                writer.WriteAttributeString("FieldKey", logField.FieldKey);
                if (logField.HotKey != null)
                {
                    writer.WriteAttributeString("HotKey", logField.HotKey.SaveString);
                }
                writer.WriteAttributeString("LogFieldValueType", logField.LogFieldValueType.ToString());
                writer.WriteEndElement();
            }
            writer.WriteEndElement();

            StringBuilder output = new StringBuilder();


            // Templates that are neither hockey nor basketball write no events block, so their
            // events and intervals are not saved.
            if (this.IsHockeyTemplate || this.IsBasketballTemplate)
            {
                output.Append("<HockeyLoggingTemplate>");

                //Add Events
                output.Append("<Events>");
                foreach (var item in _loggingEvents)
                {
                    string itemId = "";
                    bool isGroup = false;

                    if (item is ClipTypeGroup)
                    {
                        // Groups are written by name and events by Guid, matching the group lookup
                        // by key and GetClipTypeById in ReadInfoFromXml.
                        itemId = (item as ClipTypeGroup).Name;
                        isGroup = true;
                    }
                    else if (item is IClipType)
                    {
                        if ((item as ClipType).Name == "-- Line Break --")
                            itemId = "linebreak";
                        else
                            itemId = (item as IClipType).Id.ToString();
                    }

                    // Ids and names are escaped, as the markup is written raw, so a group name may
                    // hold quotes, ampersands and angle brackets. Booleans print as
                    // "True"/"False", which Boolean.Parse reads back.
                    output.Append("<LoggingEvent id = '" + System.Security.SecurityElement.Escape(itemId) + "' group = '" + isGroup + "' />");
                }
                output.Append("</Events>");

                //Add Intervals
                output.Append("<Intervals>");
                foreach (var item in _loggingIntervals)
                {
                    string itemId = ((item as IClipType).Id).ToString();
                    output.Append("<LoggingInterval id = '" + itemId + "' />");
                }
                output.Append("</Intervals>");

                output.Append("</HockeyLoggingTemplate>");
            }

            // Written raw, so the string must already be well-formed xml; an empty builder writes
            // nothing.
            writer.WriteRaw(output.ToString());
        }

		/// <summary>
		/// This property is internal convenience property to access the log fields, and should only be set in the deserialization.
		/// </summary>
		protected IList<ILogFieldDefinition> InternalLogFieldItems
		{
			// Creates the list on first access, so callers never see null even after a
			// deserialization that produced none.
			get
			{
				if (this.logFields == null)
				{
					this.logFields = new List<ILogFieldDefinition>();
				}

				return this.logFields;
			}
		}

        public override string ToString()
        {
            return base.Name;
        }

        #region Member Properties

        public HotKey ClockHotKey
        {
            get { return clockHotKey; }
            set { clockHotKey = value; }
        }

        public HotKey TagHotkey
        {
            get { return tagButton; }
            set{tagButton = value;}
        }

        public HotKey DeleteHotkey
        {
            get { return deleteButton; }
            set { deleteButton = value; }
        }

        public HotKey CloseAllHotkey 
        {
            get { return closeAllButton; }
            set { closeAllButton = value; }
        }

        public HotKey CancelAllHotkey 
        {
            get { return cancelAllButton; }
            set { cancelAllButton = value; }
        }

        public HotKey StrengthStamperHotkey
        {
            get { return strengthStamperButton; }
            set { strengthStamperButton = value; }
        }

        public HotKey StrengthStamperHotkeyPrev
        {
            get { return strengthStamperButtonPrev; }
            set { strengthStamperButtonPrev = value; }
        }

        public string ConcatFieldKey
        {
            get { return concatFieldKey; }
            set { concatFieldKey = value; }
        }

        public string StrengthFieldKey
        {
            get { return strengthFieldKey; }
            set { strengthFieldKey = value; }
        }

        public bool UseClassicStyle
        {
            get { return _useClassicStyle; }
            set { _useClassicStyle = value; }
        }

        #endregion
    }
}
