/*
 * An event argument with no data beyond EventArgs.
 */
using System;

namespace Codice.I3.Tree
{
	public class ItemsChangedEventArgs : EventArgs
	{
	}
}
