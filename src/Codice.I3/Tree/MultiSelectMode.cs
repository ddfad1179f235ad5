#region Using

using System;

#endregion

namespace Codice.I3.Tree
{
	#region enums

	/// <summary>
	/// Enum describing the multiple select behaviors of the TreeView
	/// </summary>
	public enum MultiSelectMode
	{
		/// <summary>
		/// Control is in single selection mode.
		/// </summary>
		Single,
		/// <summary>
		/// Control responds to ctrl-clicks and shift + clicks to build 
		/// ranges.
		/// </summary>
		Range,
		/// <summary>
		/// Control responds to ctrl clicks to add and remove one node at a time
		/// from selection about current focus mark.
		/// </summary>
		Selective
	}
	#endregion
}
