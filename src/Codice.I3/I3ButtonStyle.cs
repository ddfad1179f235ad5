namespace Codice.I3
{
	/// <summary>
	/// Describes the visual style of a button.
	/// </summary>
	public enum I3ButtonStyle
	{
		/// <summary>
		/// Regular is zero, so it is the default button style.
		/// </summary>
		Regular,
		Plain,
		ContextMenu
	}
}
