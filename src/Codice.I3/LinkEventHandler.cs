/*
 * Declares a delegate that takes the sender and a linkContent string.
 */
namespace Codice.I3
{
	public delegate void LinkEventHandler(object sender, string linkContent);
}
