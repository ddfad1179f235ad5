#region Using

using System;

#endregion

namespace Codice.I3
{
	#region public delegate

	/// <summary>
	/// Callback that receives a single tab item.
	/// </summary>
	public delegate void TabDelegate(TabItem item);

	#endregion

	#region public enum

	/// <summary>
	/// This enumerator is used to guide the orientation of the tab strip
	/// </summary>
	public enum TabStripOrientation
	{
		/// <summary>
		/// The tabs appear next to each other in a row.
		/// </summary>
		Horizontal,

		/// <summary>
		/// The tabs appear one after the other in a column.
		/// </summary>
		Vertical
	}

	/// <summary>
	/// This enumerator is used to guide the separator between tabs
	/// </summary>
	public enum TabStripSeparator
	{
		/// <summary>
		/// Use a single line separator between the tabs 
		/// </summary>
		Single,
		/// <summary>
		/// Use a double line separator between the tabs
		/// </summary>
		Double
	}

	public enum TabStripSeparationMode
	{
		/// <summary>
		/// Bars is zero and therefore the default separation mode.
		/// </summary>
		Bars,
		Tabs
	}

	public enum TabStripSelectionMode
	{
		/// <summary>
		/// SingleExclusive is zero, so it is the default selection mode.
		/// </summary>
		SingleExclusive,

		Toolbar,
	}
	#endregion
}
