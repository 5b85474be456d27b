/*
 * Holds the clip types and named clip type groups, and looks them up by Guid, by name, or by
 * scouted or nonscouted event string. Each lookup walks ClipTypes in order and returns the first
 * match, so when entries are duplicated the earliest one wins. GetClipTypeXml writes the
 * non-system clip types and every group as two sibling elements, ClipCollection followed by
 * ClipGroupCollection.
 */
using System;
using System.Collections.Generic;

namespace EldaVo.Objects
{
    public class ClipTypeStore
    {
        #region Fields

        IList<IClipType> _clipTypes;
        IDictionary<string, ClipTypeGroup> _clipTypeGroups;

        #endregion

        #region Properties

        public IList<IClipType> ClipTypes
        {
            get
            {
                if (_clipTypes == null)
                {
                    _clipTypes = new List<IClipType>();
                }

                return _clipTypes;
            }
            set { _clipTypes = value; }
        }

        public IDictionary<string, ClipTypeGroup> ClipTypeGroups
        {
            get
            {
                if (_clipTypeGroups == null)
                {
                    _clipTypeGroups = new Dictionary<string, ClipTypeGroup>();
                }

                return _clipTypeGroups;
            }
            set { _clipTypeGroups = value; }
        }
        #endregion

        #region Methods

        public IClipType GetClipTypeById(Guid clipTypeId, bool allowNull)
        {
            foreach (IClipType clipType in ClipTypes)
            {
                if ((Guid)clipType.Id == clipTypeId)
                {
                    return clipType;
                }
            }

            // When allowNull is false, a miss returns ClipType.DefaultClipType() instead of null.
            if (!allowNull)
            {
                return ClipType.DefaultClipType();
            }

            return null;
        }

        public string GetClipTypeXml()
        {
            // This reads the field rather than the property, so a store whose clip type list was
            // never touched returns an empty string with no groups, and no list is created.
            if (_clipTypes == null)
            {
                return string.Empty;
            }

            // build XML
            string sXML = "<ClipCollection>";
            string templateId;
            string hotKey;
            string hotKeyMod;

            foreach (ClipType clipType in _clipTypes)
            {
                // System clip types are left out of ClipCollection, but a group that contains one
                // still lists its id below.
                if (!clipType.IsSystem)
                {
                    templateId = (clipType.LogTemplate != null ? (clipType.LogTemplate.Id).ToString() : "");
                    hotKey = (clipType.HotKey != null ? clipType.HotKey.Key.ToString() : "");
                    // A zero modifier is written as an empty hotkeymod attribute, the same as when
                    // there is no hotkey.
                    hotKeyMod = (clipType.HotKey != null && clipType.HotKey.Modifier != 0 ? clipType.HotKey.Modifier.ToString() : "");


                    // interval holds the bool text of "neither event nor interval stopper". For
                    // example, IsEvent false and IsIntervalStopper false give interval="True",
                    // while either flag set gives "False".
                    sXML = sXML + "<Clip templateId=\"" + templateId + "\" hotkey=\"" + hotKey + "\" " +
                                                                 "hotkeymod=\"" + hotKeyMod + "\" " +
                                                                 "interval=\"" + (!clipType.IsEvent && !clipType.IsIntervalStopper).ToString() + "\" " +
                                                                 "id=\"" + clipType.Id + "\" " +
                                                                 "secondsPreRoll=\"" + clipType.PreRoll + "\" " +
                                                                 "secondsPostRoll=\"" + clipType.PostRoll + "\" >";

                    // The name sits inside CDATA, so characters such as & or < in it are written
                    // without escaping.
                    sXML = sXML + "<DisplayName><![CDATA[" + clipType.Name + "]]></DisplayName>";

                    sXML = sXML + "</Clip>";
                }
            }

            sXML = sXML + @"</ClipCollection>";


            //clip group collection

            sXML = sXML + @"<ClipGroupCollection>";

            foreach (ClipTypeGroup clipTypeGroup in ClipTypeGroups.Values)
            {
                sXML = sXML + @"<ClipGroup id=""" + clipTypeGroup.Id + @""" >";

                sXML = sXML + "<DisplayName><![CDATA[" + clipTypeGroup.Name + "]]></DisplayName>";

                // Group members are written by id only, with no other clip type details.
                foreach (ClipType clipType in clipTypeGroup.ClipTypes)
                {
                    sXML = sXML + @"<Clip id=""" + clipType.Id + @""" />";
                }

                sXML = sXML + @"</ClipGroup>";
            }

            sXML = sXML + @"</ClipGroupCollection>";

            return sXML;
        }

        public IClipType GetClipTypeByName(string name, bool allowNull)
        {
            foreach (IClipType clipType in ClipTypes)
            {
                // Matching ignores case because both sides are lowered, so "Goal" finds a clip
                // type named "GOAL".
                if (clipType.Name.ToLower() == name.ToLower())
                {
                    return clipType;
                }
            }

            if (!allowNull)
            {
                return ClipType.DefaultClipType();
            }

            return null;
        }

        public IClipType GetClipTypeByPritanexEventString(string name, bool scouted)
        {
            foreach (IClipType clipType in ClipTypes)
            {
                // The scouted flag picks which string is compared: ScoutedPRITANEXEventString when
                // true, NonscoutedPRITANEXEventString when false. Entries that are not ClipType
                // instances are skipped in both cases.
                if (scouted)
                {
                    if (!(clipType is ClipType) || (clipType as ClipType).ScoutedPRITANEXEventString.ToLower() != name.ToLower()) continue;
                    return clipType;
                }
                if (clipType is ClipType && (clipType as ClipType).NonscoutedPRITANEXEventString.ToLower() == name.ToLower())
                {
                    return clipType;
                }
            }

            // Unlike the other lookups, this one has no allowNull choice, so a miss returns null.
            return null;
        }

        #endregion
    }
}
