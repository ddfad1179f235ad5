/*
 * Declares two enums, one naming message box buttons, one naming button sizing modes.
 */
using System.Windows.Forms;

namespace Codice.I3
{
	#region Enums

	public enum EnumMessageBoxButtons
	{
		Abort,
		Retry,
		Ignore,
		Ok,
		Cancel,
		Yes,
		No,
	}

	public enum EnumMessageBoxButtonsSizeMode
	{
		Default,
		MaxCommon,
		AdjustEachOne,
	}

	#endregion
}
