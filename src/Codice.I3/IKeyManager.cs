#region Using

using System.Windows.Forms;

#endregion

namespace Codice.I3
{
	#region public interfaces

	/// <summary>
	/// Interface to describe managing key based on short key.
	/// </summary>
	public interface IKeyManager
	{
		ShortKeyOperationType GetShortKeyOperation(KeyEventArgs e);

		bool IsMultiSelectSelectiveAllowed { get; }

		bool IsMultiSelectRangeAllowed { get; }

		bool IsContextMenuRequested(MouseEventArgs e);
		bool NeedShowContextMenuManually(MouseEventArgs e);
		/// <summary>
		/// Modifier state is exposed as properties, independent of any particular key or mouse
		/// event.
		/// </summary>
		bool IsControlPressed { get; }
		bool IsShiftPressed { get; }
	}

	#endregion
}
