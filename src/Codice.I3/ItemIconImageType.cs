using System;

namespace Codice.I3
{
	/// <summary>
	/// Status flags used to pick the icon of an item.
	/// </summary>
	[Flags]
	public enum ItemIconImageType
	{
		/// <summary>
		/// Private is zero, so it is the state when no flag is set.
		/// </summary>
		Private = 0,
		Ignored = 1,
		Controlled = 2,
		Changed = 4,
		CheckedOut = 8,
		NotOnDisk = 16,
		NotOnWorkspace = 32,
		CONotOnWorkspace = 64,
		Cloaked = 128
	}
}
