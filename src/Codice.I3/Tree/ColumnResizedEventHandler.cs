/*
 * Declares a delegate that passes the sender, a column index and a width.
 */
namespace Codice.I3.Tree
{
	public delegate void ColumnResizedEventHandler(object sender, int columnIndex, int width);
}
