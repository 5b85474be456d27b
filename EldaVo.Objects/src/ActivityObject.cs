/*
 * Two serializable reference types keep all their state in the Properties store inherited from
 * BaseReference, under string keys prefixed with the type name. ActivityObject works out a default
 * activity type from its name whenever none is stored, writes that default back, and accepts a
 * stored value that is either the enum or its string form. PracticePrintLayout exposes print
 * settings as typed properties that cast whatever is stored under each key.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

using EldaVo.ObjectModel;

namespace EldaVo.Objects
{
	[Serializable]
	public class ActivityObject : BaseReference, IActivity
	{
		/// <summary>
		/// Assigning through the ActivityType setter puts the value into Properties, which is where
		/// the getter reads it.
		/// </summary>
		public ActivityObject(Guid id, String name, ActivityType activityType)
			: base(new ItemKey(id), name)
		{
			ActivityType = activityType;
		}

		public ActivityObject(String name, ActivityType activityType)
			: base(name)
		{
			ActivityType = activityType;
		}

		private ActivityObject()
		{
		}

		/// <summary>
		/// Hands serialization data to the base; the activityType field is not restored here, so
		/// after deserializing, ActivityType comes only from Properties.
		/// </summary>
		protected ActivityObject(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		/// <summary>
		/// Exposes the raw stored value as a string under this field key; the 'as' cast yields null
		/// when the stored value is the enum written by the setter.
		/// </summary>
		[FieldKey("Activity.ActivityType")]
		private String ActivityTypeString
		{
			get
			{
				return Properties["Activity.ActivityType"] as String;
			}
		}

		/// <summary>
		/// Only the setter writes this field; the getter never reads it.
		/// </summary>
		private ActivityType activityType;
		public ActivityType ActivityType
		{
			get
			{
				// With no stored value, the name picks a default: "Practice", "Unknown" and
				// "Other" map to the matching type, and any other name, e.g. "Scrimmage", becomes
				// Game. The setter stores it, so later reads skip this block.
				if (!Properties.ContainsKey("Activity.ActivityType"))
				{
					if (Name == "Practice")
					{
						ActivityType = ActivityType.Practice;
					}
					else if (Name == "Unknown")
					{
						ActivityType = ActivityType.Unknown;
					}
					else if (Name == "Other")
					{
						ActivityType = ActivityType.Other;
					}
					else
					{
						ActivityType = ActivityType.Game;
					}
				}

				// The setter stores the enum, but a string may also be present; a string that is
				// neither a member name nor a number makes Enum.Parse throw.
				object storedType = Properties["Activity.ActivityType"];
				if (storedType is ActivityType)
				{
					return (ActivityType)storedType;
				}
				else
				{
					return (ActivityType)Enum.Parse(typeof(ActivityType), (String)storedType);
				}
			}
			set
			{
				this.activityType = value;
				// Stores the boxed enum rather than its name.
				Properties["Activity.ActivityType"] = activityType;
			}
		}

		public override String ToString()
		{
			return Name;
		}
	}

	[Serializable]
	public class PracticePrintLayout : BaseReference, IPracticePrintLayout
	{
		/// <summary>
		/// Sets none of the layout keys, so each property must be assigned before it is read.
		/// </summary>
		public PracticePrintLayout()
			: base()
		{
		}

		protected PracticePrintLayout(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		/// <summary>
		/// Value-type getters here unbox the stored object directly, so it must hold exactly the
		/// expected type.
		/// </summary>
		public Guid RoleID
		{
			get
			{
				return (Guid)Properties["PracticePrintLayout.RoleID"];
			}
			set
			{
				Properties["PracticePrintLayout.RoleID"] = value;
			}
		}

		public String Title
		{
			get
			{
				return (String)Properties["PracticePrintLayout.Title"];
			}
			set
			{
				Properties["PracticePrintLayout.Title"] = value;
			}
		}

		public PrintLayoutType LayoutType
		{
			get
			{
				return (PrintLayoutType)Properties["PracticePrintLayout.LayoutType"];
			}
			set
			{
				Properties["PracticePrintLayout.LayoutType"] = value;
			}
		}

		public LayoutBreakOption LayoutBreak
		{
			get
			{
				return (LayoutBreakOption)Properties["PracticePrintLayout.LayoutBreak"];
			}
			set
			{
				Properties["PracticePrintLayout.LayoutBreak"] = value;
			}
		}

		public Guid HeaderFormatID
		{
			get
			{
				return (Guid)Properties["PracticePrintLayout.HeaderFormatID"];
			}
			set
			{
				Properties["PracticePrintLayout.HeaderFormatID"] = value;
			}
		}

		public IList<Guid> PositionGroupIDs
		{
			get
			{
				// Unlike the other getters, 'as' returns null rather than throwing when the stored
				// value is not an IList<Guid>.
				return Properties["PracticePrintLayout.PositionGroupIDs"] as IList<Guid>;
			}
			set
			{
				Properties["PracticePrintLayout.PositionGroupIDs"] = value;
			}
		}

		public bool IncludeNotes
		{
			get
			{
				return (bool)Properties["PracticePrintLayout.IncludeNotes"];
			}
			set
			{
				Properties["PracticePrintLayout.IncludeNotes"] = value;
			}
		}

		public bool PrintScripts
		{
			get
			{
				return (bool)Properties["PracticePrintLayout.PrintScripts"];
			}
			set
			{
				Properties["PracticePrintLayout.PrintScripts"] = value;
			}
		}

		public Guid PlaylistHeaderFormatID
		{
			get
			{
				return (Guid)Properties["PracticePrintLayout.PlaylistHeaderFormatID"];
			}
			set
			{
				Properties["PracticePrintLayout.PlaylistHeaderFormatID"] = value;
			}
		}

		public Guid PlaylistObjectID
		{
			get
			{
				return (Guid)Properties["PracticePrintLayout.PlaylistObjectID"];
			}
			set
			{
				Properties["PracticePrintLayout.PlaylistObjectID"] = value;
			}
		}

		public int ColumnsPerPage
		{
			get
			{
				return (int)Properties["PracticePrintLayout.ColumnsPerPage"];
			}
			set
			{
				Properties["PracticePrintLayout.ColumnsPerPage"] = value;
			}
		}

		public int RowsPerPage
		{
			get
			{
				return (int)Properties["PracticePrintLayout.RowsPerPage"];
			}
			set
			{
				Properties["PracticePrintLayout.RowsPerPage"] = value;
			}
		}

		public Guid DiagramFormatID
		{
			get
			{
				return (Guid)Properties["PracticePrintLayout.DiagramFormatID"];
			}
			set
			{
				Properties["PracticePrintLayout.DiagramFormatID"] = value;
			}
		}

		public String DiagramDisplayOpts
		{
			get
			{
				return (String)Properties["PracticePrintLayout.DiagramDisplayOpts"];
			}
			set
			{
				Properties["PracticePrintLayout.DiagramDisplayOpts"] = value;
			}
		}

		public String DiagramFitOpts
		{
			get
			{
				return (String)Properties["PracticePrintLayout.DiagramFitOpts"];
			}
			set
			{
				Properties["PracticePrintLayout.DiagramFitOpts"] = value;
			}
		}

		public override string ToString()
		{
			// Returns null if Title has been set to null.
			return Title;
		}
	}
}
