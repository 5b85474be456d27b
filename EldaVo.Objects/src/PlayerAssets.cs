/*
 * Holds a serializable record of an asset's Guid key, its user-chosen display name and its
 * extension, and a list of these records that can be searched by key.
 */
using System;

namespace EldaVo.Objects
{
	[Serializable()]
	public class PlayerAsset
	{
		private Guid itemKey;
		private string displayName;
		private string extension;
	
		public PlayerAsset()
		{
		}

		public PlayerAsset(Guid itemKey, string displayName, string extension)
		{
			this.itemKey = itemKey;
			this.displayName = displayName;
			this.extension = extension;
		}

		public Guid ItemKey
		{
			get { return itemKey; }
			set { itemKey = value; }
		}

		/// <summary>
		/// This is the user defined name for their asset and has no meaning to the system.
		/// </summary>
		public string DisplayName
		{
			get { return displayName; }
			set { displayName = value; }
		}

		public string Extension
		{
			get { return extension; }
			set { extension = value; }
		}
	}

	[Serializable()]
	public class PlayerAssets : System.Collections.Generic.List<PlayerAsset>
	{
		public PlayerAssets()
		{
		}

		public bool Contains(Guid itemKey)
		{
			// This overload compares Guid keys, while the inherited Contains(PlayerAsset) compares
			// whole items by reference.
			foreach (PlayerAsset p in this)
			{
				if (p.ItemKey == itemKey)
					return true;
			}
			return false;
		}

		public PlayerAsset Find(Guid itemKey)
		{
			// Returns the first match in list order, so a later duplicate key is never returned;
			// null if nothing matches or the list is empty.
			foreach (PlayerAsset p in this)
			{
				if (p.ItemKey == itemKey)
					return p;
			}
			return null;
		}
	}
}
