namespace EldaVo.Objects
{
	#region Using Directives

	using System;
	using System.Collections.Generic;
	using System.Runtime.Serialization;

	#endregion


	/// <summary>
	/// Represents a value map attribute that is composed of string field values mapped with their associate descriptive string.
	/// </summary>
	[Serializable]
	public sealed class StringValueMapFieldAttribute	: BaseFieldAttribute< IDictionary<string, string> >
	{
		//--------------------------------------------------------------------------------------------------------
		#region "Constructors"

		private StringValueMapFieldAttribute()
		{

		}

		/// <summary>
		/// Initializes a new instance of the StringValueMapFieldAttribute class.
		/// </summary>
		/// <param name="valueMap">The string field values mapped with their associate descriptive string.</param>
		public StringValueMapFieldAttribute(IDictionary<string, string> valueMap)
			: base(valueMap)
		{
		}
		#endregion
		
		//--------------------------------------------------------------------------------------------------------
		#region "Serialization"

		private StringValueMapFieldAttribute(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{

		}
		#endregion
	}
}
