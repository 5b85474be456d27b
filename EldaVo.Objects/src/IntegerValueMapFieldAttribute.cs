namespace EldaVo.Objects
{
	#region Using Directives

	using System;
	using System.Collections.Generic;
	using System.Runtime.Serialization;

	#endregion


	/// <summary>
	/// Represents a value map attribute that is composed of integer field values mapped with their associate descriptive string.
	/// </summary>
	[Serializable]
	public sealed class IntegerValueMapFieldAttribute	: BaseFieldAttribute< IDictionary<int, string> >
	{
		//--------------------------------------------------------------------------------------------------------
		#region "Constructors"

		private IntegerValueMapFieldAttribute()
		{

		}

		/// <summary>
		/// Initializes a new instance of the IntegerValueMapFieldAttribute class.
		/// </summary>
		/// <param name="valueMap">The integer field values mapped with their associate descriptive string.</param>
		public IntegerValueMapFieldAttribute(IDictionary<int, string> valueMap)
			: base(valueMap)
		{
		}
		#endregion
		
		//--------------------------------------------------------------------------------------------------------
		#region "Serialization"

		private IntegerValueMapFieldAttribute(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{

		}
		#endregion
	}
}
