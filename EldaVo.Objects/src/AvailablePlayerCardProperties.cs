using System;
using System.Reflection;
using System.Collections.Generic;

using EldaVo.ObjectModel;

namespace EldaVo.Objects
{
	public class AvailablePlayerCardProperties
	{
		#region Singleton Implementation 
		private static AvailablePlayerCardProperties instance;
			
		public static AvailablePlayerCardProperties Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new AvailablePlayerCardProperties();
				}
				
				return instance;
			}
		}
		#endregion // Singleton Implementation
		
		#region Constructor
		/// <summary>
		/// initializes a new instance of AvailablePlayerCardProperties
		/// </summary>
		protected AvailablePlayerCardProperties()
		{
			// General types are added first, and AddFieldInfoForType skips keys already present,
			// so a key repeated on a sport type keeps the general entry.
			AddFieldInfoForType(typeof(IPlayer));
			AddFieldInfoForType(typeof(IPlayerReference));
			
			// The sport is read only when the single instance is built, so the catalogue holds the
			// fields of the sport set at first access.
			switch (SportContextInstance.Sport.SportType)
			{
				case SportType.Baseball:
					AddFieldInfoForType(typeof(IBaseballPlayerAccessor));
					break;
					
				case SportType.Basketball:
					AddFieldInfoForType(typeof(IBasketballPlayerAccessor));
					break;
					
				case SportType.Football:
					AddFieldInfoForType(typeof(IFootballPlayerAccessor));
					break;
					
				case SportType.Hockey:
					AddFieldInfoForType(typeof(IHockeyPlayerAccessor));
					break;
					
				// None adds no sport-specific fields; general and custom fields still load.
				case SportType.None:
					break;
					
				default:
					throw new ArgumentException("The sport type '" + SportContextInstance.Sport.SportType + "' is unhandled", "SportContextInstance.Sport.SportType");
			}

			// Add throws ArgumentException if a custom field reuses a key already taken by a
			// reflected property.
			foreach (PlayerCardCustomProperty customProperty in PlayerCardCustomProperty.PlayerCardCustomProperties)
			{
				playerCardPropertiesDictionary.Add(customProperty.FieldKeyAttribute.FieldKey, customProperty);
			}
			PlayerCardCustomProperty.FieldUpdatedEvent += new EventHandler<PlayerCustomPropertyFieldUpdated>(PlayerCardCustomProperty_FieldUpdatedEvent);
		}
		#endregion // Constructor
		
		#region Public Methods
		/// <summary>
		/// Checks to see if the key exists for the Field Key in the list of available player card properties
		/// </summary>
		/// <returns>A bool value of if the key exists in the list</returns>
		public bool ContainsKey(string fieldKey)
		{
			return playerCardPropertiesDictionary.ContainsKey(fieldKey);
		}
		
		/// <summary>
		/// Gets the property for the associated fieldkey
		/// </summary>
		/// <param name="fieldKey">the key of the field to retrieve the IPlayerCardProperty for</param>
		/// <returns>An IPlayerCardProperty object</returns>
		public IPlayerCardProperty GetProperty(string fieldKey)
		{
			// Returns null rather than throwing for an unknown key.
			IPlayerCardProperty playerCardProperty = null;
			
			if (this.ContainsKey(fieldKey))
			{
				playerCardProperty = playerCardPropertiesDictionary[fieldKey];
			}
			
			return playerCardProperty;
		}
		#endregion // Public Methods
		
		#region Internal Methods
		/// <summary>
		/// Method to add the field info for a type
		/// </summary>
		/// <param name="type">the type whose field key properties are added</param>
		internal void AddFieldInfoForType(Type type)
		{
			FieldKeyAttribute[] fieldKeyAttributeArray;

			foreach (PropertyInfo propertyInfo in type.GetProperties())
			{
				fieldKeyAttributeArray = (FieldKeyAttribute[])propertyInfo.GetCustomAttributes(typeof(FieldKeyAttribute), true);

				// Only the first FieldKeyAttribute of a property counts; untagged properties are
				// skipped.
				if (fieldKeyAttributeArray.Length > 0 && playerCardPropertiesDictionary.ContainsKey(fieldKeyAttributeArray[0].FieldKey) == false)
				{
					playerCardPropertiesDictionary.Add(fieldKeyAttributeArray[0].FieldKey, new PlayerCardProperty(propertyInfo, fieldKeyAttributeArray[0]));
				}
			}
		}
		#endregion // Internal Methods
		
		private void PlayerCardCustomProperty_FieldUpdatedEvent(object sender, PlayerCustomPropertyFieldUpdated e)
		{
			// Only an Update replaces the entry; any other update type just adds, and throws if
			// the key is already present.
			if (e.UpdateType == PlayerCustomPropertyFieldUpdatedType.Update)
			{
				playerCardPropertiesDictionary.Remove(e.PlayerCardCustomProperty.FieldKeyAttribute.FieldKey);
			}
			playerCardPropertiesDictionary.Add(e.PlayerCardCustomProperty.FieldKeyAttribute.FieldKey, e.PlayerCardCustomProperty);
		}
		/// <summary>
		/// Static, so it is filled while the single instance is built and then shared; keys are
		/// field keys, values are reflected or custom properties.
		/// </summary>
		private static Dictionary<string, IPlayerCardProperty> playerCardPropertiesDictionary = new Dictionary<string, IPlayerCardProperty>();
	}
}
