#region Using


#endregion

namespace Codice.I3.Tree
{
	#region public enum ColumnScaleStyle

	/// <summary>
	/// This enum describes how the underlying column panel should be scaled
	/// on a dynamic re-size.
	/// </summary>
	public enum ColumnScaleStyle
	{
		/// <summary>
		/// The column panel simply slides overtop its current position
		/// </summary>
		Slide,
		/// <summary>
		/// The column panel scales kind of a like spring being pulled
		/// </summary>
		Spring
	}
	#endregion
}
