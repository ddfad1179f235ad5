using System;
using System.Drawing;
using System.Windows.Forms;

namespace Codice.I3
{
	/// <summary>
	/// Base of the themed dialogs: a form with a caption panel on top
	/// holding the caption text and image.
	/// </summary>
	public class BaseDialogForm : Form
	{
		protected Panel CaptionPanel;
		protected I3Label CaptionLabel;
		protected Label CaptionImageLabel;

		public BaseDialogForm()
		{
			CaptionPanel = new Panel();
			CaptionLabel = new I3Label();
			CaptionImageLabel = new Label();

			CaptionPanel.Dock = DockStyle.Top;
			CaptionLabel.Dock = DockStyle.Fill;
			CaptionLabel.TextAlign = ContentAlignment.MiddleLeft;
			CaptionImageLabel.Dock = DockStyle.Left;

			// The Fill label is added before the Left image label. The last-added control docks
			// first, so the image takes the left strip and the caption fills what remains.
			CaptionPanel.Controls.Add(CaptionLabel);
			CaptionPanel.Controls.Add(CaptionImageLabel);
			Controls.Add(CaptionPanel);
		}

		/// <summary>
		/// Gives the caption the colours of the theme.
		/// </summary>
		protected virtual void InitializeTheme()
		{
			// The constructor does not call this. A subclass must call it to get the theme
			// colours.
			BaseTheme theme = ThemeManager.Get();
			CaptionPanel.BackColor = theme.GetThemeColor(ThemeColor.CaptionActiveBackground);
			CaptionLabel.ForeColor = theme.GetThemeColor(ThemeColor.CaptionActiveText);
		}
	}
}
