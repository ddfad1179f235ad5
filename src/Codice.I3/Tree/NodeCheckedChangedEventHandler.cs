/*
 * Declares a delegate that takes the sender and a NodeCheckedChangedEventArgs argument.
 */
namespace Codice.I3.Tree
{
	public delegate void NodeCheckedChagnedEventHandler(object sender, NodeCheckedChangedEventArgs args);
}
