/*
 * Holds one stored setting: an id, the machine, section and setting names it belongs to, an
 * untyped value and a group display name. The fields are set only by the constructors and exposed
 * read-only, so callers cast SettingValue themselves.
 */
namespace EldaVo.Objects
{
	using System;

	public class UserSettingObject
	{
		private Guid id;
		private string section;
		private string machineName;
		private string setting;		
		private string groupDisplayName;
		private object settingValue;


		public Guid ID
		{
			get { return this.id; }
		}

		public string MachineName
		{
			get { return this.machineName; }
		}

		public string Section
		{
			get { return this.section; }
		}

		public string Setting
		{
			get { return this.setting; }
		}

		public string GroupDisplayName
		{
			get { return this.groupDisplayName; }
		}

		public object SettingValue
		{
			get { return this.settingValue; }
		}

		/// <summary>
		/// The short form leaves the machine, section, setting and group display name null.
		/// </summary>
		public UserSettingObject(Guid id, object settingValue)
		{
			this.id = id;
			this.settingValue = settingValue;
		}

		public UserSettingObject(Guid id, string machineName, string section, string setting, 
			object settingValue)
		{
			this.id = id;
			this.machineName = machineName;
			this.section = section;
			this.setting = setting;
			this.settingValue = settingValue;

			// The five-argument form stores an empty group display name rather than null.
			this.groupDisplayName = "";
		}

		public UserSettingObject(Guid id, string machineName, string section, string setting, 
			object settingValue, string groupDisplayName)
		{
			this.id = id;
			this.machineName = machineName;
			this.section = section;
			this.setting = setting;
			this.settingValue = settingValue;
			this.groupDisplayName = groupDisplayName;
		}
	}
}
