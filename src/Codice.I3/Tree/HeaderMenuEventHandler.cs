/*
 * Declares a delegate whose only argument is the sender object.
 */
namespace Codice.I3.Tree
{
	public delegate void HeaderMenuEventHandler(object sender);
}
