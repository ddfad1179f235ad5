namespace Codice.I3
{
	/// <summary>
	/// Operations that can be triggered by a short key.
	/// </summary>
	public enum ShortKeyOperationType
	{
		Cut,
		Paste,
		Copy,
		SelectAll,
		CloseTab,
		LineHome,
		LineEnd,
		NextWord,
		PreviousWord,
		Home,
		End,
		PageUp,
		PageDown,
		Undo,
		Redo,
		Refresh,
		NumericShortcut,
		/// <summary>
		/// None is last rather than zero, so an unset operation value is Cut.
		/// </summary>
		None
	}
}
