namespace EldaVo.Objects
{
	#region Using Directives

	using System;

	#endregion
	
	/// <summary>
	/// Occurs when a field is updated.
	/// </summary>
	public class FieldObjectUpdatedEvent : EventArgs
	{
		#region Constructors
		
		/// <summary>
		/// Initializes a new instance of the FieldObjectUpdatedEvent class.
		/// </summary>
		/// <param name="field">The field updated.</param>
		public FieldObjectUpdatedEvent(IField field)
		{
			// The field is stored as given; a null field is accepted and returned unchanged by
			// Field.
			this.field = field;
		}
		#endregion
		
		
		//--------------------------------------------------------------------------------------------------------
		
		#region Fields & Properties

		private IField field;


		/// <summary>
		/// Gets the field updated.
		/// </summary>
		public IField Field
		{
			get { return this.field; }
		}
		#endregion
	}
}
