/*
 * Declares an enum with three values that select a tree rendering mode.
 */
namespace Codice.I3.Tree
{
	#region enum TreeRenderMode

	public enum TreeRenderMode
	{
		Standard,
		Custom,
		ListViewMode
	}
	#endregion
}
