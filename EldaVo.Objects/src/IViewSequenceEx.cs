using System.Collections.Generic;

using EldaVo.ObjectModel;

namespace EldaVo.Objects {
	/// <summary>
	/// This is the new ViewSequence interface that should be used.
	/// This will eventually replace IViewSequence, and will
	/// eventually completely replace the existing 
	/// EldaVo.ObjectModel.IObjectReference View Sequence.
	/// </summary>
	public interface IViewSequenceEx {
		/// <summary>
		/// The Id of the View Sequence object.
		/// </summary>
		ItemKey Id { get; }

		/// <summary>
		/// The name of the View Sequence.
		/// </summary>
		string ViewSequenceName { get; }

		/// <summary>
		/// The list of views (IView) contained in the view
		/// sequence.
		/// </summary>
		IList<IView> ViewList { get; }

		/// <summary>
		/// System bool to determine if this is a sytem object.
		/// </summary>
		bool IsSystem { get; }
	}
	
}
