namespace Codice.I3
{
	/// <summary>
	/// Describes how a click on the scroll track moves the scroll position.
	/// </summary>
	public enum ScrollPositionMode
	{
		/// <summary>
		/// Traditional is zero, so it is the default mode.
		/// </summary>
		Traditional,
		GoToClick
	}
}
