/*
 * Declares a bool-returning delegate that takes the sender and a TreeListNode.
 */
namespace Codice.I3.Tree
{
	public delegate bool NodeDelegate(object sender, TreeListNode node);
}
