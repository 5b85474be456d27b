/*
 * Keeps, for each allowed value of a field, the teams that value is limited to and the parent
 * values it is tied to, and saves that map to XML. SetValueList decides which values exist. The
 * team and parent getters and setters create an entry for any value they have not seen, so their
 * lookups never fail on an unknown value. GetTeamValues works from the list last given to
 * SetValueList. WriteXml and ReadXml use the same element names and the same order, teams before
 * parents, so what is written reads back.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml;
using EldaVo.ObjectModel;
using EldaVo.Objects;

namespace EldaVo.Objects
{
	[Serializable]
	internal class FieldValuesPropertyList : IFieldValuesPropertyList
	{
		/// <summary>
		/// A per-value record. Both lists start empty and are handed out live, so callers change
		/// them in place.
		/// </summary>
		[Serializable]
		private class FieldValuesPropertyItem
		{
			private string fieldValue;
			private IList<ItemKey> teamList = new List<ItemKey>();
			private IList<string> parentValueList = new List<string>();

			public FieldValuesPropertyItem(string fieldValue)
			{
				this.fieldValue = fieldValue;
			}
			public string FieldValue { get { return this.fieldValue; } }
			public IList<ItemKey> TeamList { get { return this.teamList; } }
			public IList<string> ParentValueList { get { return this.parentValueList; } }
		}

		private const string FieldValuesPropertyDictionaryString = "FieldValuesPropertyDictionary";
		private const string ParentFieldValueString = "ParentFieldValue";
		private const string ValueItemString = "ValueItem";
		private const string FieldValueString = "FieldValue";
		private const string TeamItemKeyString = "TeamItemKey";

		private Dictionary<string, FieldValuesPropertyItem> fieldValuesDictionary = new Dictionary<string, FieldValuesPropertyItem>();

		internal FieldValuesPropertyList()
		{
		}

		/// <summary>
		/// Set only by SetValueList and read by GetTeamValues, which throws ArgumentNullException
		/// while this is still null.
		/// </summary>
		private ICollection<string> valueList;
		#region IFieldValuesPropertyList Members

		public void AddFieldValue(string fieldValue)
		{
			if(!this.fieldValuesDictionary.ContainsKey(fieldValue))
				this.fieldValuesDictionary.Add(fieldValue, new FieldValuesPropertyItem(fieldValue));
		}

		 /// <summary>
		 /// Creates an empty entry first if needed, then returns that entry's own list, so a change
		 /// to the result changes this object.
		 /// </summary>
		 public IList<ItemKey> GetTeamsForValue(string fieldValue)
		{
			this.AddFieldValue(fieldValue);
			return this.fieldValuesDictionary[fieldValue].TeamList;
		}

		 public IList<string> GetParentsForValue(string fieldValue)
		 {
			 this.AddFieldValue(fieldValue);
			 return this.fieldValuesDictionary[fieldValue].ParentValueList;
		 }
		
		public bool HasTeamSpecificValues
		{
			get
			{
				foreach (FieldValuesPropertyItem item in this.fieldValuesDictionary.Values)
				{
					if (item.TeamList.Count > 0)
						return true;
				}
				return false;
			}
		}
		
		public bool HasAssignedParentValues
		{
			get
			{
				foreach (FieldValuesPropertyItem item in this.fieldValuesDictionary.Values)
				{
					if (item.ParentValueList.Count > 0)
						return true;
				}
				return false;
			}
		}
		
		public void ClearAllParentValues()
		{
			foreach (FieldValuesPropertyItem item in this.fieldValuesDictionary.Values)
				item.ParentValueList.Clear();
		}

		public void ClearAllTeamValues()
		{
			foreach (FieldValuesPropertyItem item in this.fieldValuesDictionary.Values)
				item.TeamList.Clear();
		}
		
		public void AddTeamValue(ItemKey teamId, string fieldValue)
		{
			IList<ItemKey> teamList = this.GetTeamsForValue(fieldValue);
			
			if (!teamList.Contains(teamId))
			{
				teamList.Add(teamId);
			}
		}
		 
		public void RemoveTeamValue(ItemKey teamId, string fieldValue)
		{
			IList<ItemKey> teamList = this.GetTeamsForValue(fieldValue);
			
			if (teamList.Contains(teamId))
			{
				teamList.Remove(teamId);
			}
		}

		/// <summary>
		/// Only values already in the map are touched. Each one gains this team if it is in
		/// fieldValues and loses it otherwise, and strings in fieldValues with no map key are
		/// ignored. AddTeamValue and RemoveTeamValue call AddFieldValue, but the key already
		/// exists, so the dictionary is not changed while it is being enumerated.
		/// </summary>
		public void SetTeamValue(ItemKey teamId, IList<string> fieldValues)
		{
			foreach (KeyValuePair<string,FieldValuesPropertyItem> kvp in this.fieldValuesDictionary)
			{
				if(fieldValues.Contains(kvp.Key))
					this.AddTeamValue(teamId,kvp.Key);
				else
					this.RemoveTeamValue(teamId, kvp.Key);
			}
		}

		public void AddParentValue(string parentValue, string fieldValue)
		{
			// An empty parent is dropped, and a duplicate is skipped, so each parent appears once.
			if(string.Empty == parentValue)
				return;

			IList<string> parentValueList = this.GetParentsForValue(fieldValue);

			if (!parentValueList.Contains(parentValue))
				parentValueList.Add(parentValue);
		 }

		 public void UpdateParentValue(string oldParentValue, string newParentValue, string fieldValue)
		 {
			if(string.Empty == oldParentValue || string.Empty == newParentValue)
				return;

			 IList<string> parentValueList = this.GetParentsForValue(fieldValue);

			 // Replaces in place so the parent keeps its position in the list. Nothing happens if
			 // the old parent is absent.
			 if(parentValueList.Contains(oldParentValue))
			 {
				 int replaceIndex = parentValueList.IndexOf(oldParentValue);
				 parentValueList.RemoveAt(replaceIndex);
				 parentValueList.Insert(replaceIndex, newParentValue);
			 }

		 }

		public void RemoveParentValue(string parentValue, string fieldValue)
		{
			IList<string> parentValueList = this.GetParentsForValue(fieldValue);

			if (parentValueList.Contains(parentValue))
				parentValueList.Remove(parentValue);
		}

		public void SetValueList(ICollection<string> newValueList)
		{
			this.valueList = newValueList;

			// A null list removes every entry, along with its teams and parents.
			if(newValueList == null)
			{
				this.fieldValuesDictionary.Clear();
				return;
			}

			foreach (string fieldValue in newValueList)
				this.AddFieldValue(fieldValue);

			// Removing keys while enumerating the live dictionary would throw, so the keys are
			// walked on a copy. Example: entries A and B with new list B, C end as B and C, and B
			// keeps its teams and parents.
			Dictionary<string, FieldValuesPropertyItem> fieldValuesDictionaryCopy = new Dictionary<string, FieldValuesPropertyItem>(this.fieldValuesDictionary);

			foreach (string fieldValue in fieldValuesDictionaryCopy.Keys)
			{
				if (!newValueList.Contains(fieldValue))
					this.fieldValuesDictionary.Remove(fieldValue);
			}
		}
		
		/// <summary>
		/// A value with no teams counts for every team; a value with teams counts only for those
		/// teams. Example: values X and Y, with X limited to T1 and Y unlimited, give X, Y for T1
		/// and only Y for T2. Results follow the order of the value list.
		/// </summary>
		public IList<string> GetTeamValues(ItemKey teamId)
		{
			IList<string> teamValues = new List<string>(this.valueList);

			foreach(string fieldValue in this.valueList)
			{
				IList<ItemKey> teams = this.GetTeamsForValue(fieldValue);

				if(teams.Count > 0)
				{
					if (!teams.Contains(teamId))
						teamValues.Remove(fieldValue);
				}
			}

			return teamValues;
		}

		public void RemoveValueForTeams(string fieldValue, IList<ItemKey> teamIdList)
		{
			foreach (ItemKey teamId in teamIdList)
			{
				this.RemoveTeamValue(teamId, fieldValue);
			}
		}
		
		public void SetValueForTeams(string fieldValue, IList<ItemKey> teamIdList)
		{
			// Clears first, so the value ends up limited to exactly the given teams. An empty list
			// leaves it open to all teams.
			this.GetTeamsForValue(fieldValue).Clear();
			foreach (ItemKey teamId in teamIdList)
			{
				this.AddTeamValue(teamId, fieldValue);
			}
		}
		
		public void SetParentValues(string fieldValue, IList<string> parentValueList)
		{
			this.GetParentsForValue(fieldValue).Clear();
			
			foreach(string parentValue in parentValueList)
			{
				this.AddParentValue(parentValue, fieldValue);
			}
		}
		
		#endregion

		#region IXmlSerializable Members

		public  XmlSchema GetSchema()
		{
			return null;
		}

		 public void ReadXml(XmlReader reader)
		{
			// Without the wrapper nothing is read, which matches WriteXml writing nothing for an
			// empty map.
			if(!reader.IsStartElement(FieldValuesPropertyDictionaryString))
				return;
			
			if (reader.IsEmptyElement)
			{
				reader.ReadStartElement();
				return;
			}

			reader.ReadStartElement();
			while (reader.LocalName == ValueItemString) //fieldvalues
			{
				// This flag turns true once a child has been read. Only then is there an end tag,
				// because a ValueItem written with no children is self-closing.
				bool hasChildren = false;
				// ReadStartElement below first moves the reader from the attribute back to its
				// element, so reading the attribute here does not disturb the element read.
				if (reader.MoveToAttribute(FieldValueString))
				{

					string fieldValue = reader.Value;
					this.AddFieldValue(fieldValue);

					reader.ReadStartElement();


					// All team keys must come before any parent values. A team key after a parent
					// value would end both loops and make ReadEndElement throw.
					while(reader.LocalName == TeamItemKeyString)
					{
						hasChildren = true;
						string teamItemKey = reader.ReadElementString(TeamItemKeyString);
						ItemKey teamId = new ItemKey(teamItemKey);
						this.AddTeamValue(teamId, fieldValue);
					}
					while (reader.LocalName == ParentFieldValueString)
					{
						hasChildren = true;
						string parentFieldValue = reader.ReadElementString(ParentFieldValueString);
						this.AddParentValue(parentFieldValue, fieldValue);
					}
				}

				if(hasChildren)
					reader.ReadEndElement();
			}

			reader.ReadEndElement();
		}
		
		public void WriteXml(XmlWriter writer)
		{
			// Writes nothing for an empty map. A ValueItem with no teams or parents comes out
			// self-closing.
			if (this.fieldValuesDictionary.Count > 0)
			{
				writer.WriteStartElement(FieldValuesPropertyDictionaryString);
				foreach (KeyValuePair<string, FieldValuesPropertyItem> item in this.fieldValuesDictionary)
				{
					writer.WriteStartElement(ValueItemString);
					
					writer.WriteAttributeString(FieldValueString, item.Key);
					
					foreach (ItemKey teamId in item.Value.TeamList)
					{
						writer.WriteElementString(TeamItemKeyString, teamId.ToString());
					}

					foreach (string parentValue in item.Value.ParentValueList)
					{
						writer.WriteElementString(ParentFieldValueString, parentValue.ToString());
					}

					writer.WriteEndElement();
				}
				writer.WriteEndElement();
			}
		}
		
		#endregion
	}
}
