/*
 * Models one clip type for marking game video: its identity and name come from the base class, and
 * its display, timing and marking settings are held in fields with plain accessors. GetXML writes
 * the settings as one XML string under a ClipTypeInfo root, and SetXML reads the same element
 * names back onto an existing object, so a stored type is rebuilt by constructing it and then
 * calling SetXML. Live marking state such as mark-in, mark-out, game clock, score text, the
 * current line and current players sits beside the settings but is outside the XML. ButtonText
 * builds a label from MarkingDepth, DisplayString and HotKey. CompareTo orders types by
 * IntervalSort, and MarkingType is read from IsEvent.
 */
using System;
using EldaVo.Logging;
using EldaVo.ObjectModel;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Linq;
using EldaVo.Utils;

namespace EldaVo.Objects
{
    /// <summary>
    /// A clip type used to mark game video. Fields marked NonSerialized hold live marking state and
    /// are lost on binary serialization; the persisted settings travel through GetXML and SetXML.
    /// </summary>
    [Serializable]
    public class ClipType : BaseReference, IClipType
    {
        /// <summary>
        /// The MarkingType property returns EventMarking when IsEvent is true and IntervalMarking
        /// otherwise, so the enum is never stored on its own.
        /// </summary>
        public enum MarkingTypeEnum
        {
            EventMarking,
            IntervalMarking,
        }

        #region IComparable Members

        /// <summary>
        /// Orders clip types by IntervalSort ascending, so a type with IntervalSort 2 sorts before
        /// one with 5. Throws InvalidCastException if other is not a ClipType, and
        /// NullReferenceException if it is null.
        /// </summary>
        int IComparable.CompareTo(object other)
        {
            ClipType otherClipType = (ClipType)other;

            if (otherClipType.IntervalSort > _intervalSort)
            {
                // The other type has the larger sort value, so this one goes first.
                return -1;
            }
            else
                if (otherClipType.IntervalSort < _intervalSort)
                {
                    return 1;
                }
                else
                {
                    // Ties include two types both left at the starting IntervalSort of -1.
                    return 0;
                }
         }
        #endregion

        #region Fields

        /// <summary>
        /// Set only through TemplateName. Neither constructor sets it, and GetXML and SetXML do not
        /// carry it.
        /// </summary>
        string templateName = string.Empty;
        char hotkey;
        /// <summary>
        /// -1 is the starting value and is also what the short constructors pass for Color.
        /// </summary>
        int _textColor = -1;
        /// <summary>
        /// The short constructors copy the name into this field. ButtonText prints it, while
        /// ToString prints Name instead.
        /// </summary>
        string _displayString;
        /// <summary>
        /// ButtonText treats both null and HotKey.Empty as having no hotkey and then adds no
        /// bracketed suffix.
        /// </summary>
        HotKey _hotKey;
        /// <summary>
        /// The short constructors pass -1 here, and only the long constructor or the Color setter
        /// change it.
        /// </summary>
        int _color;
        /// <summary>
        /// Pre-roll and post-roll are zero from the short constructors. ClipTypeStore writes them
        /// out as secondsPreRoll and secondsPostRoll.
        /// </summary>
        int _preRoll;
        int _postRoll;
        ILogTemplate _logTemplate;
        HeadingGroupObject _mergeHeadingGroup;

        /// <summary>
        /// Starts true from the short constructors and can be changed later through Active.
        /// </summary>
        bool _active;
        /// <summary>
        /// There is no setter for this field, so only a constructor decides it. ClipTypeStore
        /// leaves types with this set out of its clip XML.
        /// </summary>
        bool _system;
        /// <summary>
        /// ClipTypeStore marks a type as an interval only when this flag and _isEvent are both
        /// false. For example, IsEvent false and IsIntervalStopper false write interval="True".
        /// </summary>
        bool _isIntervalStopper = false;
        bool _isIndependent = false;
        bool _isEvent = false;
        bool _excludePP = false;
        /// <summary>
        /// Stored as a plain int. SetXML accepts any integer here, with no range check.
        /// </summary>
        int _offenseDefense = 0;
        bool _showSpan;
        bool _showTicks;
        bool _oneTick;
        /// <summary>
        /// Starts at Guid.Empty. GetXML writes its string form and SetXML parses it back with new
        /// Guid, and the same applies to _flipClipTypeId.
        /// </summary>
        Guid _parentClipTypeId = Guid.Empty;
        Guid _flipClipTypeId = Guid.Empty;
        bool _promptForData = false;
        /// <summary>
        /// Starts as an empty string rather than null, so GetXML can call ToString on it for a
        /// newly built object.
        /// </summary>
        string _promptForDataFieldKey = "";
        bool _stopVideoOnPrompt = false;

        /// <summary>
        /// Carried through GetXML and SetXML like the other flag settings.
        /// </summary>
        bool _isGameStampClipType = false;
        /// <summary>
        /// -1 sorts ahead of every type given a non-negative IntervalSort.
        /// </summary>
        int _intervalSort = -1;


        /// <summary>
        /// Live marking state that is reset to its initial values after deserialization rather than
        /// restored.
        /// </summary>
        [NonSerialized]
        bool isMarking;

        /// <summary>
        /// ButtonText indents three spaces for each level. The value starts at 0, which gives no
        /// indent.
        /// </summary>
        [NonSerialized]
        int markingDepth = 0;

        /// <summary>
        /// -1 means no mark-in has been recorded yet; CurrentMarkOut and EventFrame follow the same
        /// rule.
        /// </summary>
        [NonSerialized]
        int _currentMarkIn = -1;

        [NonSerialized]
        int _currentMarkOut = -1;

        /// <summary>
        /// Starts at Guid.Empty and is only changed through CurrentMarkInView.
        /// </summary>
        [NonSerialized]
        Guid _currentMarkInView = Guid.Empty;

        [NonSerialized]
        int _eventFrame = -1;

        /// <summary>
        /// The game clock and score strings start empty and are plain text. Nothing in this class
        /// parses or derives them, and none of them appears in GetXML.
        /// </summary>
        [NonSerialized]
        string _gameClockIn = string.Empty;

        [NonSerialized]
        string _gameClockOut = string.Empty;

        [NonSerialized]
        string _gameClockInSecs = string.Empty;

        [NonSerialized]
        string _gameClockOutSecs = string.Empty;

        [NonSerialized]
        string _gameClockDuration = string.Empty;


        [NonSerialized]
        string _scoutedScore = string.Empty;

        [NonSerialized]
        string _nonScoutedScore = string.Empty;

        [NonSerialized]
        string _scoutedScoreDif = string.Empty;


        /// <summary>
        /// Unlike the live fields around it, this one is not marked NonSerialized. It is also
        /// written and read as the DefaultHeadingId element in the XML.
        /// </summary>
        Guid _defaultHeadingsId = Guid.Empty;

        public Guid DefaultHeadingId
        {
            get { return _defaultHeadingsId; }
            set { _defaultHeadingsId = value; }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Although these accessors sit in the Constructors region, they are plain pass-throughs.
        /// GameClockDuration is not computed from GameClockIn and GameClockOut, so callers must set
        /// it themselves.
        /// </summary>
        public string GameClockIn
        {
            get { return _gameClockIn; }
            set { _gameClockIn = value; }
        }

        public string GameClockOut
        {
            get { return _gameClockOut; }
            set { _gameClockOut = value; }
        }

        public string GameClockInSecs
        {
            get { return _gameClockInSecs; }
            set { _gameClockInSecs = value; }
        }

        public string GameClockOutSecs
        {
            get { return _gameClockOutSecs; }
            set { _gameClockOutSecs = value; }
        }

        public string GameClockDuration
        {
            get { return _gameClockDuration; }
            set { _gameClockDuration = value; }
        }



        /// <summary>
        /// The score strings are stored exactly as given. ScoutedScoreDif is not computed from the
        /// other two.
        /// </summary>
        public string ScoutedScore
        {
            get { return _scoutedScore; }
            set { _scoutedScore = value; }
        }
        public string NonScoutedScore
        {
            get { return _nonScoutedScore; }
            set { _nonScoutedScore = value; }
        }
        public string ScoutedScoreDif
        {
            get { return _scoutedScoreDif; }
            set { _scoutedScoreDif = value; }
        }


        /// <summary>
        /// Everything except the id and name can be changed later through properties, except
        /// IsSystem, which is fixed here.
        /// </summary>
        public ClipType(Guid id, string name, string displayString, HotKey hotKey, int color, int preRoll, int postRoll, ILogTemplate logTemplate, bool active, bool system, HeadingGroupObject mergeHeadingGroup)
            : base(new ItemKey(id), name)
        {
            // The arguments are stored as given, with no null or range checks. A null hotKey or
            // logTemplate is accepted and handled later by ButtonText and by ClipTypeStore.
            _displayString = displayString;
            _hotKey = hotKey;
            _color = color;
            _preRoll = preRoll;
            _postRoll = postRoll;
            _logTemplate = logTemplate;
            _active = active;
            // This is the only place _system is assigned.
            _system = system;
            // The short constructors pass null here, so MergeHeadingGroup can be null.
            _mergeHeadingGroup = mergeHeadingGroup;
        }

        /// <summary>
        /// Shorthand that uses the name as the display string, sets no hotkey, color -1, zero pre-
        /// and post-roll and no template, and makes the type active.
        /// </summary>
        public ClipType(Guid id, string name, bool system)
            : this(id, name, name, EldaVo.Logging.HotKey.Empty, -1, 0, 0, null, true, system, null)
        { }

        /// <summary>
        /// Same as the three-argument form with system set to false.
        /// </summary>
        public ClipType(Guid id, string name)
            : this(id, name, name, EldaVo.Logging.HotKey.Empty, -1, 0, 0, null, true, false, null)
        { }

        #endregion

        #region Serialization Support

        /// <summary>
        /// Deserialization only restores what the base class reads. Fields of this class keep their
        /// initializer values, or their defaults if they have none.
        /// </summary>
        protected ClipType(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }

        #endregion

        #region Static Methods

        /// <summary>
        /// Returns a new instance on every call, so compare it by Id and not by reference.
        /// </summary>
        public static IClipType DefaultClipType()
        {
            // Play = 32C3AA82-D7BB-42AD-962F-F30ED2E6E928

            return new ClipType(new Guid("32C3AA82-D7BB-42AD-962F-F30ED2E6E928"), "Play");
        }

        #endregion

        #region Properties

        /// <summary>
        /// A plain flag that nothing in this class reads to change its own behavior.
        /// </summary>
        public bool IsMarking
        {
            get { return isMarking; }
            set { isMarking = value; }
        }

        /// <summary>
        /// Negative values are accepted. ButtonText then adds no indent, because its loop condition
        /// fails at once.
        /// </summary>
        public int MarkingDepth
        {
            get { return markingDepth; }
            set { markingDepth = value; }
        }

        /// <summary>
        /// Derived from IsEvent alone. IsIntervalStopper has no effect on the value.
        /// </summary>
        public MarkingTypeEnum MarkingType
        {
            get
            {
                if (_isEvent)
                {
                    return MarkingTypeEnum.EventMarking;
                }
                else
                {
                    return MarkingTypeEnum.IntervalMarking;
                }
            }
        }

        /// <summary>
        /// No check ties mark-in to mark-out. A caller can set CurrentMarkOut below CurrentMarkIn.
        /// </summary>
        public int CurrentMarkIn
        {
            get { return _currentMarkIn; }
            set { _currentMarkIn = value; }
        }

        /// <summary>
        /// Stored alongside CurrentMarkIn but set separately. Nothing here keeps the two
        /// consistent.
        /// </summary>
        public Guid CurrentMarkInView
        {
            get { return _currentMarkInView; }
            set { _currentMarkInView = value; }
        }


        public int CurrentMarkOut
        {
            get { return _currentMarkOut; }
            set { _currentMarkOut = value; }
        }

        public int EventFrame
        {
            get { return _eventFrame; }
            set { _eventFrame = value; }
        }


        /// <summary>
        /// ButtonText appends this value, so changing it changes the button label straight away.
        /// </summary>
        public string DisplayString
        {
            get { return _displayString; }
            set { _displayString = value; }
        }

        public HotKey HotKey
        {
            get { return _hotKey; }
            set { _hotKey = value; }
        }


        /// <summary>
        /// Not part of GetXML or SetXML, so it is not carried in the XML settings.
        /// </summary>
        public string TemplateName
        {
            get { return templateName; }
            set { templateName = value; }
        }

        public int Color
        {
            get { return _color; }
            set { _color = value; }
        }

        /// <summary>
        /// SetXML assigns the field directly instead of going through this setter.
        /// </summary>
        public int TextColor
        {
            get { return _textColor; }
            set { _textColor = value; }
        }

        /// <summary>
        /// CompareTo reads this value. For example, types with values 1, -1 and 4 sort as -1, 1, 4.
        /// </summary>
        public int IntervalSort
        {
            get { return _intervalSort; }
            set { _intervalSort = value; }
        }

        /// <summary>
        /// GetXML writes the number as it stands and SetXML parses it back with int.Parse.
        /// </summary>
        public int OffenseDefense
        {
            get { return _offenseDefense; }
            set { _offenseDefense = value; }
        }

        public bool ShowSpan
        {
            get { return _showSpan; }
            set { _showSpan = value; }
        }

        public bool ShowTicks
        {
            get { return _showTicks; }
            set { _showTicks = value; }
        }

        public bool OneTick
        {
            get { return _oneTick; }
            set { _oneTick = value; }
        }

        /// <summary>
        /// GetXML does not include pre-roll or post-roll. They come from the constructor or these
        /// setters.
        /// </summary>
        public int PreRoll
        {
            get { return _preRoll; }
            set { _preRoll = value; }
        }

        public int PostRoll
        {
            get { return _postRoll; }
            set { _postRoll = value; }
        }

        /// <summary>
        /// May be null. ClipTypeStore then writes an empty templateId attribute.
        /// </summary>
        public ILogTemplate LogTemplate
        {
            get { return _logTemplate; }
            set { _logTemplate = value; }
        }

        public bool Active
        {
            get { return _active; }
            set { _active = value; }
        }

        /// <summary>
        /// Read-only. The value is fixed by the constructor.
        /// </summary>
        public bool IsSystem
        {
            get { return _system; }
        }

        /// <summary>
        /// Indents three spaces per marking depth and appends the hotkey in brackets when one is
        /// set. For example, depth 2, display "Shot" and hotkey F5 give "      Shot (F5)". A depth
        /// of zero or less adds no indent.
        /// </summary>
        public string ButtonText
        {
            get
            {
                // The label is rebuilt on every read, so it always reflects the current depth,
                // display string and hotkey.
                System.Text.StringBuilder sb = new System.Text.StringBuilder(string.Empty);

                // The loop runs markingDepth times. Depth 1 gives three spaces and depth 3 gives
                // nine.
                for (int i = 0; i <= markingDepth - 1; i++)
                {
                    sb.Append(@"   ");
                }

                // A null DisplayString appends nothing, so the label is then just the indent and
                // any hotkey.
                sb.Append(DisplayString);
                // A null hotkey is checked first, so HotKey.ToString is only called on a non-null
                // value.
                if (HotKey != null && HotKey != EldaVo.Logging.HotKey.Empty)
                    sb.Append(@" (" + HotKey.ToString() + @")");

                return sb.ToString();
            }
        }

        public HeadingGroupObject MergeHeadingGroup
        {
            get { return _mergeHeadingGroup; }
            set { _mergeHeadingGroup = value; }
        }

        /// <summary>
        /// Changing this flag changes MarkingType straight away, because MarkingType is computed on
        /// each read.
        /// </summary>
        public bool IsEvent
        {
            get { return _isEvent; }
            set { _isEvent = value; }
        }

        /// <summary>
        /// Has no effect on MarkingType. Besides the XML, only ClipTypeStore's interval attribute
        /// reads it.
        /// </summary>
        public bool IsIntervalStopper
        {
            get { return _isIntervalStopper; }
            set { _isIntervalStopper = value; }
        }

        public bool IsIndependent
        {
            get { return _isIndependent; }
            set { _isIndependent = value; }
        }

        /// <summary>
        /// Holds another type's id as a plain Guid. Nothing here checks that the id exists in a
        /// ClipTypeStore.
        /// </summary>
        public Guid ParentClipTypeId
        {
            get { return _parentClipTypeId; }
            set { _parentClipTypeId = value; }
        }

        public Guid FlipClipTypeId
        {
            get { return _flipClipTypeId; }
            set { _flipClipTypeId = value; }
        }

        public bool ExcludePP
        {
            get { return _excludePP; }
            set { _excludePP = value; }
        }

        /// <summary>
        /// PromptForData, PromptForDataFieldKey and StopVideoOnPrompt are stored and carried in the
        /// XML. No logic in this class acts on them.
        /// </summary>
        public bool PromptForData
        {
            get { return _promptForData; }
            set { _promptForData = value; }
        }
        public string PromptForDataFieldKey
        {
            get { return _promptForDataFieldKey; }
            set { _promptForDataFieldKey = value; }
        }

        public bool StopVideoOnPrompt
        {
            get { return _stopVideoOnPrompt; }
            set { _stopVideoOnPrompt = value; }
        }
        #endregion


        /// <summary>
        /// Starts empty. ClipTypeStore.GetClipTypeByPritanexEventString compares against it
        /// ignoring case, and GetXML and SetXML carry it as plain text.
        /// </summary>
        private string scoutedPritanexEventString = "";
        public string ScoutedPRITANEXEventString
        {
            get { return scoutedPritanexEventString; }
            set { scoutedPritanexEventString = value; }
        }


        /// <summary>
        /// The non-scouted string is used the same way when that lookup is called with scouted
        /// false.
        /// </summary>
        private string nonscoutedPritanexEventString = "";
        public string NonscoutedPRITANEXEventString
        {
            get { return nonscoutedPritanexEventString; }
            set { nonscoutedPritanexEventString = value; }
        }

        /// <summary>
        /// Unlike CurrentLine and CurrentPlayers, this field and PlayerParticipation are not marked
        /// NonSerialized.
        /// </summary>
        private ClipTypeLineAwareness lineAwareness;
        /// <summary>
        /// GetXML writes the enum member name and SetXML parses it back, falling back to None on an
        /// unknown name.
        /// </summary>
        public ClipTypeLineAwareness LineAwareness
        {
            get { return lineAwareness; }
            set { lineAwareness = value; }
        }

        /// <summary>
        /// Live state set by callers. It is not in the XML.
        /// </summary>
        [NonSerialized]
        ILine currentLine;
        public ILine CurrentLine
        {
            get { return currentLine; }
            set { currentLine = value; }
        }

        /// <summary>
        /// The getter returns the list itself, so callers can add to or remove from it in place.
        /// </summary>
        [NonSerialized]
        private List<Guid> currentPlayers = new List<Guid>();
        public List<Guid> CurrentPlayers
        {
            get { return currentPlayers; }
            set { currentPlayers = value; }
        }

        /// <summary>
        /// Written as Position elements by GetXML and replaced as a whole by SetXML.
        /// </summary>
        private List<string> _playerParticipation = new List<string>();
        public List<string> PlayerParticipation
        {
            get { return _playerParticipation; }
            set { _playerParticipation = value; }
        }

        public bool IsGameStampClipType
        {
            get { return _isGameStampClipType; }
            set { _isGameStampClipType = value; }
        }

        #region Overriden Methods IClipType Members

        /// <summary>
        /// Compares identity only. Name and settings are ignored. A null argument throws.
        /// </summary>
        public virtual bool Equals(IClipType other)
        {
            return (Id == other.Id);
        }

        /// <summary>
        /// Returns Name, not DisplayString or ButtonText, so list controls that show ToString
        /// display the raw name.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }


        /// <summary>
        /// Return XML used in the XAS stream section
        /// </summary>
        /// <returns></returns>
        public string GetXML()
        {
            // Writes every setting as its own child element holding a value attribute. SetXML
            // reads the same element names, so any rename must be made on both sides.
            XmlDocument doc = new XmlDocument();
            // The root name must match the /ClipTypeInfo prefix of every path that SetXML looks
            // up.
            XmlElement clipTypeInfoElement = doc.CreateElement("ClipTypeInfo");

            doc.AppendChild(clipTypeInfoElement);

            // One variable is reused for each child element. Each one is appended before the
            // variable is reassigned.
            XmlElement oneElement = null;

            #region generate XML


            // SetXML finds each element by path, so the order written here does not have to match
            // the order read there.
            oneElement = doc.CreateElement("IsEvent");
            // bool.ToString writes True or False, which Boolean.Parse in SetXML reads back.
            oneElement.SetAttribute("value", this.IsEvent.ToString());
            clipTypeInfoElement.AppendChild(oneElement);

            oneElement = doc.CreateElement("IsIntervalStopper");
            oneElement.SetAttribute("value", this.IsIntervalStopper.ToString());
            clipTypeInfoElement.AppendChild(oneElement);

            oneElement = doc.CreateElement("IntervalSort");
            oneElement.SetAttribute("value", this.IntervalSort.ToString());
            clipTypeInfoElement.AppendChild(oneElement);

            oneElement = doc.CreateElement("IsIndependent");
            oneElement.SetAttribute("value", this.IsIndependent.ToString());
            clipTypeInfoElement.AppendChild(oneElement);

            oneElement = doc.CreateElement("ParentClipTypeId");
            // The Guid's string form holds 32 hex digits with hyphens, which new Guid in SetXML
            // accepts.
            oneElement.SetAttribute("value", this.ParentClipTypeId.ToString());
            clipTypeInfoElement.AppendChild(oneElement);

            oneElement = doc.CreateElement("FlipClipTypeId");
            oneElement.SetAttribute("value", this.FlipClipTypeId.ToString());
            clipTypeInfoElement.AppendChild(oneElement);

            oneElement = doc.CreateElement("ExcludePP");
            oneElement.SetAttribute("value", this.ExcludePP.ToString());
            clipTypeInfoElement.AppendChild(oneElement);

            oneElement = doc.CreateElement("PromptForData");
            oneElement.SetAttribute("value", this.PromptForData.ToString());
            clipTypeInfoElement.AppendChild(oneElement);

            oneElement = doc.CreateElement("PromptForDataFieldKey");
            // PromptForDataFieldKey must not be null here, because ToString is called on it.
            oneElement.SetAttribute("value", this.PromptForDataFieldKey.ToString());
            clipTypeInfoElement.AppendChild(oneElement);

            oneElement = doc.CreateElement("StopVideoOnPrompt");
            oneElement.SetAttribute("value", this.StopVideoOnPrompt.ToString());
            clipTypeInfoElement.AppendChild(oneElement);

            oneElement = doc.CreateElement("OffenseDefense");
            oneElement.SetAttribute("value", this.OffenseDefense.ToString());
            clipTypeInfoElement.AppendChild(oneElement);

            oneElement = doc.CreateElement("ShowTicks");
            oneElement.SetAttribute("value", this.ShowTicks.ToString());
            clipTypeInfoElement.AppendChild(oneElement);

            oneElement = doc.CreateElement("ShowSpan");
            oneElement.SetAttribute("value", this.ShowSpan.ToString());
            clipTypeInfoElement.AppendChild(oneElement);

            oneElement = doc.CreateElement("OneTick");
            oneElement.SetAttribute("value", this.OneTick.ToString());
            clipTypeInfoElement.AppendChild(oneElement);

            oneElement = doc.CreateElement("TextColor");
            oneElement.SetAttribute("value", this.TextColor.ToString());
            clipTypeInfoElement.AppendChild(oneElement);

            oneElement = doc.CreateElement("DefaultHeadingId");
            oneElement.SetAttribute("value", this.DefaultHeadingId.ToString());
            clipTypeInfoElement.AppendChild(oneElement);

            oneElement = doc.CreateElement("ScoutedPritanexEventString");
            // SetAttribute stores the raw text and escapes characters such as & and quotes when
            // OuterXml is written, so they survive the round trip.
            oneElement.SetAttribute("value", this.scoutedPritanexEventString);
            clipTypeInfoElement.AppendChild(oneElement);

            oneElement = doc.CreateElement("NonscoutedPritanexEventString");
            oneElement.SetAttribute("value", this.nonscoutedPritanexEventString);
            clipTypeInfoElement.AppendChild(oneElement);

            oneElement = doc.CreateElement("ClipTypeLineAwareness");
            // An enum's ToString gives its member name, for example None, which Enum.Parse in
            // SetXML turns back into the value.
            oneElement.SetAttribute("value", lineAwareness.ToString());
            clipTypeInfoElement.AppendChild(oneElement);
            oneElement = doc.CreateElement("IsGameStampClipType");   
            oneElement.SetAttribute("value", this.IsGameStampClipType.ToString());
            clipTypeInfoElement.AppendChild(oneElement);            
            // Built with LINQ to XML and then imported into the XmlDocument. An empty
            // PlayerParticipation list still writes an empty Positions element.
            var positionElement = new XElement("Positions",
                    PlayerParticipation.Select(t => new XElement("Position", t)));
            // The Positions text is parsed into a separate document, because XElement output
            // cannot be appended to an XmlDocument directly.
            var positionDocument = new XmlDocument();
            positionDocument.LoadXml(positionElement.ToString());
            XmlNode positionXmlNode;
            // The parsed string's root is the Positions element itself, so this lookup finds it.
            if (positionDocument.SelectSingleNode("/Positions")!=null)
            {
                // ImportNode copies the subtree into doc. A node that belongs to another
                // XmlDocument cannot be appended to this one without it.
                positionXmlNode = doc.ImportNode(positionDocument.SelectSingleNode("/Positions"), true);                
                // DocumentElement is the ClipTypeInfo root appended earlier, so Positions becomes
                // its last child.
                if (doc.DocumentElement != null) 
                    doc.DocumentElement.AppendChild(positionXmlNode);
            }
           

            #endregion

            // No XML declaration is added. The result is the single ClipTypeInfo element, and an
            // empty list ends it with <Positions />.
            return doc.OuterXml;

        }

        /// <summary>
        /// Applies the settings in a ClipTypeInfo string to this existing object. Each element is
        /// looked up by a fixed path, and a missing element leaves its setting unchanged, except
        /// Positions, which always replaces the list. Every element that GetXML writes is read back
        /// here.
        /// </summary>
        public void SetXML(string sXML)
        {
            XmlDocument doc = new XmlDocument();
            // Turning off the resolver stops external entities and DTDs from being fetched while
            // the string is parsed.
            doc.XmlResolver = null;

            // Any parse error ends the load silently. Settings read before the bad element stay
            // applied, and later ones keep their previous values.
            try
            {
                // A null or empty string throws at this point and is swallowed, so the object is
                // left exactly as it was.
                doc.LoadXml(sXML);

                XmlElement oneElement = null;

                // A missing element gives null and is skipped. A missing value attribute gives an
                // empty string, which int.Parse rejects, and that ends the load.
                oneElement = (XmlElement)doc.SelectSingleNode("/ClipTypeInfo/TextColor");
                if (oneElement != null)
                {
                    // The field is assigned directly. The result is the same as using the
                    // TextColor setter, which only stores the value.
                    _textColor = (int.Parse(oneElement.GetAttribute("value")));
                }

                // this is for backward compatibility
                oneElement = (XmlElement)doc.SelectSingleNode("/ClipTypeInfo/IsEvent");
                if (oneElement != null)
                {
                    IsEvent = Boolean.Parse(oneElement.GetAttribute("value"));
                }

                oneElement = (XmlElement)doc.SelectSingleNode("/ClipTypeInfo/IsIntervalStopper");
                if (oneElement != null)
                {
                    IsIntervalStopper = Boolean.Parse(oneElement.GetAttribute("value"));
                }

                oneElement = (XmlElement)doc.SelectSingleNode("/ClipTypeInfo/IntervalSort");
                if (oneElement != null)
                {
                    // For example, value="3" sets IntervalSort to 3. A value such as "3.5" throws,
                    // so IsIndependent and every later setting keep their old values.
                    IntervalSort = (int.Parse(oneElement.GetAttribute("value")));
                }

                oneElement = (XmlElement)doc.SelectSingleNode("/ClipTypeInfo/IsIndependent");
                if (oneElement != null)
                {
                    IsIndependent = Boolean.Parse(oneElement.GetAttribute("value"));
                }

                oneElement = (XmlElement)doc.SelectSingleNode("/ClipTypeInfo/ParentClipTypeId");
                if (oneElement != null)
                {
                    // An empty or malformed value throws in new Guid and stops the load at this
                    // element.
                    ParentClipTypeId = new Guid(oneElement.GetAttribute("value"));
                }

                oneElement = (XmlElement)doc.SelectSingleNode("/ClipTypeInfo/FlipClipTypeId");
                if (oneElement != null)
                {
                    FlipClipTypeId = new Guid(oneElement.GetAttribute("value"));
                }

                oneElement = (XmlElement)doc.SelectSingleNode("/ClipTypeInfo/ExcludePP");
                if (oneElement != null)
                {
                    ExcludePP = Boolean.Parse(oneElement.GetAttribute("value"));
                }

                oneElement = (XmlElement)doc.SelectSingleNode("/ClipTypeInfo/PromptForData");
                if (oneElement != null)
                {
                    PromptForData = Boolean.Parse(oneElement.GetAttribute("value"));
                }

                oneElement = (XmlElement)doc.SelectSingleNode("/ClipTypeInfo/IsGameStampClipType");
                if (oneElement != null)
                {
                    IsGameStampClipType = Boolean.Parse(oneElement.GetAttribute("value"));
                }

                
                // Positions replace the existing list, so calling this twice on the same object
                // does not duplicate entries.
                XmlNodeList nodes=doc.SelectNodes("/ClipTypeInfo/Positions/Position");
                // The list is cleared even when the XML has no Positions element. An older string
                // without one therefore leaves PlayerParticipation empty.
                PlayerParticipation.Clear();
                foreach (XmlNode node in nodes)
                {
                    // InnerText holds each position's text with any escaping undone.
                    PlayerParticipation.Add(node.InnerText);
                }
               

                oneElement = (XmlElement)doc.SelectSingleNode("/ClipTypeInfo/PromptForDataFieldKey");
                if (oneElement != null)
                {
                    // A missing value attribute gives an empty string here rather than an error,
                    // because no parse step follows.
                    PromptForDataFieldKey = oneElement.GetAttribute("value");
                }

                oneElement = (XmlElement)doc.SelectSingleNode("/ClipTypeInfo/StopVideoOnPrompt");
                if (oneElement != null)
                {
                    StopVideoOnPrompt = Boolean.Parse(oneElement.GetAttribute("value"));
                }

                oneElement = (XmlElement)doc.SelectSingleNode("/ClipTypeInfo/OffenseDefense");
                if (oneElement != null)
                {
                    // OffenseDefense comes after Positions and PromptForDataFieldKey in the load,
                    // so a bad value here leaves those earlier settings applied.
                    OffenseDefense = (int.Parse(oneElement.GetAttribute("value")));
                }

                oneElement = (XmlElement)doc.SelectSingleNode("/ClipTypeInfo/ShowSpan");
                if (oneElement != null)
                {
                    ShowSpan = Boolean.Parse(oneElement.GetAttribute("value"));
                }

                oneElement = (XmlElement)doc.SelectSingleNode("/ClipTypeInfo/ShowTicks");
                if (oneElement != null)
                {
                    ShowTicks = Boolean.Parse(oneElement.GetAttribute("value"));
                }

                oneElement = (XmlElement)doc.SelectSingleNode("/ClipTypeInfo/OneTick");
                if (oneElement != null)
                {
                    OneTick = Boolean.Parse(oneElement.GetAttribute("value"));
                }

                oneElement = (XmlElement)doc.SelectSingleNode("/ClipTypeInfo/DefaultHeadingId");
                if (oneElement != null)
                {
                    // A malformed DefaultHeadingId stops the load before the event strings and
                    // line awareness are read.
                    DefaultHeadingId = new Guid(oneElement.GetAttribute("value"));
                }

                oneElement = (XmlElement)doc.SelectSingleNode("/ClipTypeInfo/ScoutedPritanexEventString");
                if (oneElement != null)
                {
                    // Both event strings are taken as raw text and cannot throw once the element
                    // is found.
                    scoutedPritanexEventString = oneElement.GetAttribute("value");
                }

                oneElement = (XmlElement)doc.SelectSingleNode("/ClipTypeInfo/NonscoutedPritanexEventString");
                if (oneElement != null)
                {
                    nonscoutedPritanexEventString = oneElement.GetAttribute("value");
                }

                oneElement = (XmlElement)doc.SelectSingleNode("/ClipTypeInfo/ClipTypeLineAwareness");
                if (oneElement != null)
                {
                    // An unknown line-awareness name falls back to None and does not abort the
                    // rest of the load.
                    try
                    {
                        // Enum.Parse without ignoreCase matches case exactly, so "none" falls
                        // through to the catch and becomes None.
                        lineAwareness = (ClipTypeLineAwareness)Enum.Parse(typeof(ClipTypeLineAwareness), oneElement.GetAttribute("value"));
                    }
                    catch
                    {
                        lineAwareness = ClipTypeLineAwareness.None;
                    }
                }

            }
            catch (Exception)
            { }
        }
        #endregion
    }
}
