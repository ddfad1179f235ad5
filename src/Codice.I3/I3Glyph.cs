#region Using


#endregion

namespace Codice.I3
{
	#region public enums

	/// <summary>
	/// List of graphical components used by the tree control.
	/// </summary>
	public enum I3Component
	{
		AttachButton,
		MaximizeButton,
		WindowCaption,
		WindowStatusBar,
		ResizeButton,
		CloseButton
	}

	/// <summary>
	/// All the metric names used to access window metrics
	/// </summary>
	public enum I3Metric
	{
		ControlBorderWidth
	}

	/// <summary>
	/// List of all the glyphs available on the winform that might be themed.
	/// </summary>
	public enum I3Glyph
	{
		ButtonAttach,
		ButtonUnattach,
		ButtonMaximize,
		ButtonRestore,
		TreeListViewPlus,
		TreeListViewMinus,
		ButtonClose,
		/// <summary>
		/// TOTAL stays last so its value equals the number of glyphs before it.
		/// </summary>
		TOTAL
	}

	/// <summary>
	/// Describes button states.
	/// </summary>
	public enum I3PushButtonState
	{
		Pressed,
		/// <summary>
		/// Normal is not zero, so an unset push button state is Pressed.
		/// </summary>
		Normal
	}

	#endregion
}
