/*
 * Declares a delegate that passes the sender and an ItemsChangedEventArgs instance.
 */
namespace Codice.I3.Tree
{
	public delegate void ItemsChangedEventHandler(object sender, ItemsChangedEventArgs e);
}
