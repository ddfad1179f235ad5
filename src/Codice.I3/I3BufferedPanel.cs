using System.Windows.Forms;

namespace Codice.I3
{
	/// <summary>
	/// 
	/// <para>
	/// I3.UI.I3BufferedPanel is a double buffered panel built from the standard .NET Forms Panel</para>
	/// </summary>
	public class I3BufferedPanel : System.Windows.Forms.Panel
	{
		/// <summary>
		/// AllPaintingInWmPaint only takes effect with UserPaint, so all three flags are set
		/// together.
		/// </summary>
		public I3BufferedPanel()
		{
			// These styles reduce flicker when the panel needs to be redrawn.

			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
		}
	}
}
