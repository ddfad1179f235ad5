/*
 * Shows a themed replacement for the standard message box, with an optional "don't show again"
 * check box whose choice can be kept in a per-user "tips" file. ShowTip first asks NeedShow
 * whether the key is already listed in that file, then builds the dialog through the Set* methods,
 * shows it modally and disposes it. On close, OnClosed saves the key if the box is checked. The
 * first OnPaint grows the form so the wrapped message fits. The plain Show overloads do not use
 * this dialog at all; they pass through to MessageBox.Show.
 */
using System;

using System.Collections;
using System.IO;
using System.Threading;

using System.ComponentModel;

using System.Windows.Forms;
using System.Drawing;

using Codice.Utils;

namespace Codice.I3
{
	/// <summary>
	/// Modal dialog form whose instances are only created by the static ShowTip and
	/// ShowWithAgainQuestion methods, because the constructor is private.
	/// </summary>
	public class I3MessageBox : BaseDialogForm
	{
		#region Windows Forms Designer generated variables

		private const int MARGIN = 10;
		/// <summary>
		/// Retry limit for opening the tips file in GetFileStream; with the loop condition this
		/// allows up to 11 open attempts.
		/// </summary>
		private const int MAX_RETRIES = 10;
		/// <summary>
		/// Name handed to UserConfigFolder.GetConfigFile to locate the per-user file that holds
		/// hidden tip keys, one lowercase key per line.
		/// </summary>
		internal const string TIP_FILE = "tips";

		private I3Button i3Button1;
		private System.Windows.Forms.Panel showAgainPanel;
		private System.Windows.Forms.Panel textPanel;
		private System.Windows.Forms.Panel bottomPanel;
		private I3Button i3Button2;
		private I3Button i3Button3;
		private I3CheckBox dontShowAgaini3CheckBox1;
		private I3Label texti3Label;
		private I3ImageList i3ImageList1;
		private ImageItem imageItem1;
		private ImageItem imageItem2;
		private ImageItem imageItem3;
		private ImageItem imageItem4;
		private System.Windows.Forms.Panel button3Panel;
		private System.Windows.Forms.Panel button2Panel;
		private System.Windows.Forms.Panel button1Panel;

		private System.ComponentModel.Container components = null;

		/// <summary>
		/// True until the first paint has sized the form to the message; SetText sets it again so a
		/// new text is measured once more.
		/// </summary>
		private bool mbNeedCalculateSize = true;
		/// <summary>
		/// Tip key to persist when the dialog closes with the check box ticked; stays null for
		/// dialogs opened without a key, so nothing is saved for them.
		/// </summary>
		private string mTipKey = null;

		#endregion

		private I3MessageBox()
		{ 
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Replaces the FixedDialog border set by InitializeComponent when not running on
			// Windows; this must run after InitializeComponent or it would be overwritten.
			if (!PlatformIdentifier.IsWindows())
				FormBorderStyle = FormBorderStyle.FixedSingle;

			// Runs after InitializeComponent because it recolours controls the designer code
			// creates.
			InitializeTheme();
		}

		#region Overrided methods

		/// <summary>
		/// Disposes the designer component container when disposing explicitly, then lets the base
		/// form release its own resources.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
					components.Dispose();
			} 

			base.Dispose( disposing );
		}

		/// <summary>
		/// Applies the current theme's colours on top of the designer colours: the form, the text
		/// and check-box panels, and the three button panels get theme background shades.
		/// </summary>
		protected override void InitializeTheme()
		{
			base.InitializeTheme();

			BaseTheme theme = ThemeManager.Get();
			this.BackColor = theme.GetThemeColor(ThemeColor.Back0);
			this.ForeColor = theme.GetThemeColor(ThemeColor.TextForeground);
			dontShowAgaini3CheckBox1.BackColor = Color.Transparent;
			dontShowAgaini3CheckBox1.ForeColor = theme.GetThemeColor(ThemeColor.InvertedTextForeground);
			texti3Label.ForeColor = theme.GetThemeColor(ThemeColor.InvertedTextForeground);

			textPanel.BackColor = theme.GetThemeColor(ThemeColor.Back3);
			showAgainPanel.BackColor = theme.GetThemeColor(ThemeColor.Back2);
			button1Panel.BackColor = theme.GetThemeColor(ThemeColor.Back0);
			button2Panel.BackColor = theme.GetThemeColor(ThemeColor.Back0);
			button3Panel.BackColor = theme.GetThemeColor(ThemeColor.Back0);
		}

		#region Buttons
		/// <summary>
		/// Sets up one to three buttons for the requested MessageBoxButtons value. Each case sets
		/// the DialogResult each visible button returns and its label from buttonsText, then sizes
		/// the panels.
		/// </summary>
		private void SetButtons(MessageBoxButtons buttons, MessageBoxButtonsText buttonsText)
		{
			Graphics graph = this.CreateGraphics();
			graph.MeasureString("Cancel and view pending changes", i3Button1.Font);
			graph.Dispose();

			// Panels 2 and 3 start hidden so that each case only has to show the ones it uses;
			// button 1 is never hidden here.
			button2Panel.Visible = false;
			button3Panel.Visible = false;

			switch (buttons)
			{
				case MessageBoxButtons.AbortRetryIgnore:
					button2Panel.Visible = true;
					button3Panel.Visible = true;
					i3Button1.DialogResult = DialogResult.Abort;
					i3Button2.DialogResult = DialogResult.Retry;
					i3Button3.DialogResult = DialogResult.Ignore;
					// The last visible button becomes CancelButton, so Escape or closing the
					// window returns its result (Ignore here, Cancel or No in the other cases).
					this.CancelButton = i3Button3;

					i3Button1.Text = buttonsText.GetButtonText(EnumMessageBoxButtons.Abort);
					i3Button2.Text = buttonsText.GetButtonText(EnumMessageBoxButtons.Retry);
					i3Button3.Text = buttonsText.GetButtonText(EnumMessageBoxButtons.Ignore);
					break;
				case MessageBoxButtons.OKCancel:
					button2Panel.Visible = true;
					i3Button1.DialogResult = DialogResult.OK;
					i3Button2.DialogResult = DialogResult.Cancel;
					this.CancelButton = i3Button2;

					i3Button1.Text = buttonsText.GetButtonText(EnumMessageBoxButtons.Ok);
					i3Button2.Text = buttonsText.GetButtonText(EnumMessageBoxButtons.Cancel);
					break;
				case MessageBoxButtons.RetryCancel:
					button2Panel.Visible = true;
					i3Button1.DialogResult = DialogResult.Retry;
					i3Button2.DialogResult = DialogResult.Cancel;
					this.CancelButton = i3Button2;

					i3Button1.Text = buttonsText.GetButtonText(EnumMessageBoxButtons.Retry);
					i3Button2.Text = buttonsText.GetButtonText(EnumMessageBoxButtons.Cancel);
					break;
				case MessageBoxButtons.YesNo:
					button2Panel.Visible = true;
					i3Button1.DialogResult = DialogResult.Yes;
					i3Button2.DialogResult = DialogResult.No;
					this.CancelButton = i3Button2;

					i3Button1.Text = buttonsText.GetButtonText(EnumMessageBoxButtons.Yes);
					i3Button2.Text = buttonsText.GetButtonText(EnumMessageBoxButtons.No);
					break;
				case MessageBoxButtons.YesNoCancel:
					button2Panel.Visible = true;
					button3Panel.Visible = true;
					i3Button1.DialogResult = DialogResult.Yes;
					i3Button2.DialogResult = DialogResult.No;
					i3Button3.DialogResult = DialogResult.Cancel;
					this.CancelButton = i3Button3;

					i3Button1.Text = buttonsText.GetButtonText(EnumMessageBoxButtons.Yes);
					i3Button2.Text = buttonsText.GetButtonText(EnumMessageBoxButtons.No);
					i3Button3.Text = buttonsText.GetButtonText(EnumMessageBoxButtons.Cancel);
					break;
				case MessageBoxButtons.OK:
				// Any unrecognised value falls back to a single OK button; no CancelButton is set
				// in this case.
				default:
					i3Button1.DialogResult = DialogResult.OK;
					i3Button1.Text = buttonsText.GetButtonText(EnumMessageBoxButtons.Ok);
					break;
			}

			// Must come after the labels are assigned, since the panel widths are measured from
			// the button texts.
			CalculateButtonsSize(buttonsText.ButtonSizeMode);

			this.Invalidate();
		}

		/// <summary>
		/// Resizes the three button panels either one by one from their own text or all to a common
		/// width; any other mode leaves the designer sizes unchanged.
		/// </summary>
		private void CalculateButtonsSize(EnumMessageBoxButtonsSizeMode buttonTextMode)
		{
			switch (buttonTextMode)
			{
				case EnumMessageBoxButtonsSizeMode.AdjustEachOne:
					button1Panel.Size = CalculateCustomSize(i3Button1.Text, i3Button1.Font);
					button2Panel.Size = CalculateCustomSize(i3Button2.Text, i3Button2.Font);
					button3Panel.Size = CalculateCustomSize(i3Button3.Text, i3Button3.Font);
					break;
				case EnumMessageBoxButtonsSizeMode.MaxCommon:
					// All three texts are measured even when buttons 2 or 3 are hidden, so a
					// hidden button's label can still widen the common size.
					String[] buttonTexts = new String[] { i3Button1.Text, i3Button2.Text, i3Button3.Text };
					Size buttonPanelSize = CalculateMaxSize(buttonTexts, i3Button1.Font);

					button1Panel.Size = buttonPanelSize;
					button2Panel.Size = buttonPanelSize;
					button3Panel.Size = buttonPanelSize;
					break;
			}
		}

		/// <summary>
		/// Returns a panel size whose width is the measured text width, never less than
		/// DEFAULT_SIZE, plus DEFAULT_PADDING_WIDTH, keeping button 1's panel height. Example: text
		/// 40 px wide gives max(86, 40) + 16 = 102; text 120 px wide gives 136.
		/// </summary>
		private Size CalculateCustomSize(String text, Font f)
		{
			Graphics graph = this.CreateGraphics();
			SizeF textSize = graph.MeasureString(text, f);
			graph.Dispose();

			int width = Math.Max(DEFAULT_SIZE, (int)textSize.Width);
			int height = button1Panel.Size.Height;

			return new Size(width + DEFAULT_PADDING_WIDTH, height);
		}

		/// <summary>
		/// Finds the widest padded width among the texts and adds 5. Each CalculateCustomSize width
		/// is already at least 102, so the result is at least 107; for widths 102, 136 and 110 it
		/// is 141.
		/// </summary>
		private Size CalculateMaxSize(string[] textList, Font f)
		{
			int width = DEFAULT_SIZE;
			int currentWidth = 0;

			foreach (string t in textList)
			{
				currentWidth = CalculateCustomSize(t, f).Width;

				if (currentWidth > width)
					width = currentWidth;
			}

			int height = button1Panel.Size.Height;

			return new Size(width + 5, height);
		}

		private string GetResourceString(string key)
		{
			string spanishLanguageCode = "es";
			string englishLanguageCode = "en";

			string currentLanguageCode = Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName;

			switch (key)
			{
				case "ABORT":
					if (currentLanguageCode == englishLanguageCode) return "Abort";
					if (currentLanguageCode == spanishLanguageCode) return "Abortar";
					break;
				case "RETRY":
					if (currentLanguageCode == englishLanguageCode) return "Retry";
					if (currentLanguageCode == spanishLanguageCode) return "Reintentar";
					break;
				case "IGNORE":
					if (currentLanguageCode == englishLanguageCode) return "Ignore";
					if (currentLanguageCode == spanishLanguageCode) return "Ignorar";
					break;
				case "OK":
					if (currentLanguageCode == englishLanguageCode) return "Ok";
					if (currentLanguageCode == spanishLanguageCode) return "Aceptar";
					break;
				case "CANCEL":
					if (currentLanguageCode == englishLanguageCode) return "Cancel";
					if (currentLanguageCode == spanishLanguageCode) return "Cancelar";
					break;
				case "YES":
					if (currentLanguageCode == englishLanguageCode) return "Yes";
					if (currentLanguageCode == spanishLanguageCode) return "Sí";
					break;
				case "NO":
					if (currentLanguageCode == englishLanguageCode) return "No";
					if (currentLanguageCode == spanishLanguageCode) return "No";
					break;
			}

			return key;
		}
		#endregion

		/// <summary>
		/// Maps the icon to the image list entries added in InitializeComponent (Asterisk 0, Hand
		/// 1, Exclamation 2, Question 3); any other icon leaves the caption image hidden.
		/// </summary>
		private void SetIcon(MessageBoxIcon icon)
		{
			switch (icon)
			{
				case MessageBoxIcon.Asterisk:
					CaptionImageLabel.Image = i3ImageList1.ImageItems[0].Image;
					break;
				case MessageBoxIcon.Hand:
					CaptionImageLabel.Image = i3ImageList1.ImageItems[1].Image;
					break;
				case MessageBoxIcon.Exclamation:
					CaptionImageLabel.Image = i3ImageList1.ImageItems[2].Image;
					break;
				case MessageBoxIcon.Question:
					CaptionImageLabel.Image = i3ImageList1.ImageItems[3].Image;
					break;
				case MessageBoxIcon.None:
				default:
					CaptionImageLabel.Image = null;
					break;
			}

			CaptionImageLabel.Visible = (CaptionImageLabel.Image!=null);
		}

		/// <summary>
		/// Stores the message and marks the form for re-measuring on its next paint.
		/// </summary>
		private void SetText(string text)
		{
			texti3Label.Text = text;
			mbNeedCalculateSize = true;
		}

		/// <summary>
		/// Null or empty caption: the in-dialog caption label shows the product name and the window
		/// title stays empty. Otherwise the title shows the product name and the label shows the
		/// caption.
		/// </summary>
		private void SetCaption(string text)
		{
			if (text==null || text==string.Empty)
			{
				CaptionLabel.Text = Application.ProductName;
				this.Text = string.Empty;
			}
			else
			{
				this.Text = Application.ProductName;
				CaptionLabel.Text = text;
			}
		}

		/// <summary>
		/// Sets which button Enter activates; values other than Button1 to Button3 leave
		/// AcceptButton as it was.
		/// </summary>
		private void SetDefaultButton(MessageBoxDefaultButton defaultButton)
		{
			switch (defaultButton)
			{
				case MessageBoxDefaultButton.Button1:
					this.AcceptButton = i3Button1;
					break;
				case MessageBoxDefaultButton.Button2:
					this.AcceptButton = i3Button2;
					break;
				case MessageBoxDefaultButton.Button3:
					this.AcceptButton = i3Button3;
					break;
			}
		}

		/// <summary>
		/// Treats an empty key like null and does nothing for either. A real key shows the
		/// check-box panel, raises the minimum height by that panel's height so it fits, and stores
		/// the key for OnClosed.
		/// </summary>
		private void SetTipKey(string key)
		{
			if (key==string.Empty)
				key = null;

			if (key==null)
				return;

			showAgainPanel.Visible = true;
			this.MinimumSize = new Size(this.MinimumSize.Width, this.MinimumSize.Height + showAgainPanel.Height);
			mTipKey = key;
		}

		/// <summary>
		/// The first paint after a new text only computes the size and skips base painting; later
		/// paints draw normally because the flag is cleared.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			if (mbNeedCalculateSize)
			{
				CalculateSize(e.Graphics);
				mbNeedCalculateSize = false;
			}
			else
				base.OnPaint(e);
		}

		/// <summary>
		/// Records the tip key in the tips file only when a key was set and the user ticked the box
		/// before the dialog closed.
		/// </summary>
		protected override void OnClosed(EventArgs e)
		{
			if (mTipKey!=null && dontShowAgaini3CheckBox1.Checked)
			{
				SaveTipHidden(mTipKey);
			}

			base.OnClosed (e);
		}
		#endregion

		/// <summary>
		/// Measures the message wrapped at the label width. If it fits the label height nothing
		/// changes. If it fits with a font-size margin to spare in width, only the form height
		/// grows, e.g. label 300x60, text 250x90, font 9: Height += 30 + 9 = 39. Otherwise
		/// AdjustTextSize grows both dimensions.
		/// </summary>
		private void CalculateSize(Graphics g)
		{
			SizeF textSize = g.MeasureString(texti3Label.Text, texti3Label.Font, texti3Label.Width);

			if (textSize.Height<texti3Label.Height)
				return;

			//no hace falta hacer el "texti3Label.Font.Size/2"
			//una vez que con el ancho del control funciona
			if (textSize.Width+texti3Label.Font.Size < texti3Label.Width)
				this.Height += (int)(Math.Ceiling((textSize.Height - texti3Label.Height))+texti3Label.Font.Size);
			else
				AdjustTextSize(g);
		}

		/// <summary>
		/// Starts from a box 10% larger than the label, e.g. 200x50 becomes 220x55, and keeps
		/// growing width and height by 10% until the wrapped text fits the height or fits the width
		/// with a font-size margin. The form then grows by the extra width and height plus one font
		/// size each.
		/// </summary>
		private void AdjustTextSize(Graphics g)
		{
			int height = (int)Math.Ceiling(texti3Label.Height*1.1);
			int width = (int)Math.Ceiling(texti3Label.Width*1.1);

			while (true)
			{
				SizeF textSize = g.MeasureString(texti3Label.Text, texti3Label.Font, width);

				if (textSize.Height<height)
					break;
				
				if (textSize.Width+texti3Label.Font.Size < width)
				{
					// Text is narrow enough at this width, so its measured height is taken as the
					// final height and no further widening is done.
					height = (int)Math.Ceiling(textSize.Height);
					break;
				}

				height = (int)Math.Ceiling(height*1.1);
				width = (int)Math.Ceiling(width*1.1);
			}

			this.Height += (int)(Math.Ceiling((double)height - (double)texti3Label.Height)+texti3Label.Font.Size);
			this.Width += (int)(Math.Ceiling((double)width - (double)texti3Label.Width)+texti3Label.Font.Size);
		}

		/// <summary>
		/// Checks the box state again before writing, so the key is only stored while the box is
		/// ticked.
		/// </summary>
		private void SaveTipHidden(string key)
		{
			if (!dontShowAgaini3CheckBox1.Checked)
				return;

			SaveKey(key);
		}

		/// <summary>
		/// Says whether a tip should appear: true for a null or empty key, and true if the tips
		/// file cannot be opened. Otherwise true only if the key is absent from the file. The
		/// stream is closed in all cases.
		/// </summary>
		internal static bool NeedShow(string key)
		{
			if (key==null || key==string.Empty)
				return true;

			FileStream fs = null;

			try 
			{
				fs = GetFileStream(false);

				if (fs==null)
					return true;

				return !ContainsKey(fs, key);
			} 
			finally 
			{
				if (fs!=null)
					fs.Close();
			}
		}

		/// <summary>
		/// Appends the key to the tips file unless it is already there; if the file cannot be
		/// opened nothing is written.
		/// </summary>
		internal static void SaveKey(string key)
		{
			FileStream fs = null;

			try 
			{
				fs = GetFileStream(false);

				if (fs==null)
					return;

				if (ContainsKey(fs, key))
					return;

				// ContainsKey read the stream to its end, so the stream position is at the end and
				// this write appends a new line after the existing keys.
				SaveKey(fs, key);
			} 
			finally 
			{
				if (fs!=null)
					fs.Close();
			}
		}

		/// <summary>
		/// Removes one stored key by reading all lines, dropping the first exact match of the
		/// lowercased key and rewriting the file. Empty input, an unreadable or empty file, or no
		/// match leave the file untouched.
		/// </summary>
		internal static void RemoveKey(string key)
		{
			if (key==null || key==string.Empty)
				return;

			IList keys = GetKeys();

			if (keys==null || keys.Count==0)
				return;

			key = key.ToLower();
			bool bFounded;
			keys = RemoveKey(keys, key, out bFounded);

			if (!bFounded)
				return;

			SaveKeys(keys);
		}

		/// <summary>
		/// Deletes the first entry equal to key and reports through bFounded whether one was found;
		/// the same list instance is returned.
		/// </summary>
		private static IList RemoveKey(IList keys, string key, out bool bFounded)
		{
			bFounded = false;

			int index = 0;

			foreach (string s in keys)
			{
				if (s==key)
				{
					bFounded = true;
					break;
				}

				index++;
			}

			if (bFounded)
			{
				keys.RemoveAt(index);
			}

			return keys;
		}

		/// <summary>
		/// Rewrites the tips file from the list; the override open truncates the file first, so the
		/// file ends up holding exactly these keys.
		/// </summary>
		private static void SaveKeys(IList keys)
		{
			FileStream fs = null;

			try 
			{
				fs = GetFileStream(false, true);

				if (fs==null)
					return;

				StreamWriter sw = new StreamWriter(fs);

				if (sw==null)
					return;

				foreach (string key in keys)
				{
					sw.WriteLine(key);
				}

				sw.Flush();
			} 
			finally 
			{
				if (fs!=null)
					fs.Close();
			}
		}

		/// <summary>
		/// Reads every line of the tips file, trimmed, into a list; returns null if the file cannot
		/// be opened. Opening for read creates an empty file when none exists.
		/// </summary>
		private static IList GetKeys()
		{
			FileStream fs = null;

			try 
			{
				fs = GetFileStream(true);

				if (fs==null)
					return null;

				StreamReader sr = new StreamReader(fs);

				if (sr==null)
					return null;

				ArrayList keys = new ArrayList();

				string key;

				while ((key=sr.ReadLine())!=null)
				{
					keys.Add(key.Trim());
				}

				return keys;
			} 
			finally 
			{
				if (fs!=null)
					fs.Close();
			}
		}

		/// <summary>
		/// Compares the lowercased key against each trimmed line; keys saved by SaveKey are
		/// lowercase, so lookups ignore case.
		/// </summary>
		private static bool ContainsKey(FileStream fs, string key)
		{
			StreamReader sr = new StreamReader(fs);

			if (sr==null)
				return false;

			key = key.ToLower();
			string s;

			while ((s=sr.ReadLine())!=null)
			{
				if (s.Trim().Equals(key))
					return true;
			}

			return false;
		}

		/// <summary>
		/// Writes the key in lowercase and flushes so the text reaches the stream before the caller
		/// closes it.
		/// </summary>
		private static void SaveKey(FileStream fs, string key)
		{
			StreamWriter sw = new StreamWriter(fs);

			if (sw==null)
				return;

			sw.WriteLine(key.ToLower());
			sw.Flush();
		}

		private static FileStream GetFileStream(bool bOnlyForRead)
		{
			return GetFileStream(bOnlyForRead, false);
		}

		/// <summary>
		/// Opens the tips file and retries on any exception with a growing pause of 100 × attempts²
		/// ms (100, 400, 900 ms …). After the eleventh failure it returns null, having slept 50.6 s
		/// in total. bOverride truncates via FileMode.Create; the other modes create the file if
		/// missing.
		/// </summary>
		private static FileStream GetFileStream(bool bOnlyForRead, bool bOverride)
		{
			string configFileName = UserConfigFolder.GetConfigFile(TIP_FILE);

			FileStream fs;
			int nAttempts = 0;

			do
			{
				try	
				{
					if (bOnlyForRead)
					{
						fs = new FileStream(configFileName, FileMode.OpenOrCreate,
							FileAccess.Read, FileShare.Read);
					}
					else
					{
						if (bOverride)
						{
							fs = new FileStream(configFileName, FileMode.Create,
								FileAccess.ReadWrite);
						}
						else
						{
							fs = new FileStream(configFileName, FileMode.OpenOrCreate,
								FileAccess.ReadWrite);
						}
					}

					return fs;
				}
				catch(Exception) 
				{
					nAttempts++;
					Thread.Sleep(100*(nAttempts*nAttempts));
				}
			}
			while(nAttempts<=MAX_RETRIES);

			return null;
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(I3MessageBox));
			this.i3Button1 = new Codice.I3.I3Button();
			this.bottomPanel = new System.Windows.Forms.Panel();
			this.button1Panel = new System.Windows.Forms.Panel();
			this.button2Panel = new System.Windows.Forms.Panel();
			this.i3Button2 = new Codice.I3.I3Button();
			this.button3Panel = new System.Windows.Forms.Panel();
			this.i3Button3 = new Codice.I3.I3Button();
			this.showAgainPanel = new System.Windows.Forms.Panel();
			this.dontShowAgaini3CheckBox1 = new Codice.I3.I3CheckBox();
			this.textPanel = new System.Windows.Forms.Panel();
			this.texti3Label = new Codice.I3.I3Label();
			this.i3ImageList1 = new Codice.I3.I3ImageList();
			this.imageItem1 = new Codice.I3.ImageItem();
			this.imageItem2 = new Codice.I3.ImageItem();
			this.imageItem3 = new Codice.I3.ImageItem();
			this.imageItem4 = new Codice.I3.ImageItem();
			this.CaptionPanel.SuspendLayout();
			this.bottomPanel.SuspendLayout();
			this.button1Panel.SuspendLayout();
			this.button2Panel.SuspendLayout();
			this.button3Panel.SuspendLayout();
			this.showAgainPanel.SuspendLayout();
			this.textPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// CaptionPanel
			// 
			this.CaptionPanel.DockPadding.Left = 5;
			this.CaptionPanel.DockPadding.Right = 5;
			this.CaptionPanel.Name = "CaptionPanel";
			this.CaptionPanel.Size = ((System.Drawing.Size)(resources.GetObject("CaptionPanel.Size")));
			// 
			// CaptionLabel
			// 
			this.CaptionLabel.Font = ((System.Drawing.Font)(resources.GetObject("CaptionLabel.Font")));
			this.CaptionLabel.Name = "CaptionLabel";
			this.CaptionLabel.Size = ((System.Drawing.Size)(resources.GetObject("CaptionLabel.Size")));
			this.CaptionLabel.Text = resources.GetString("CaptionLabel.Text");
			// 
			// CaptionImageLabel
			// 
			this.CaptionImageLabel.Location = ((System.Drawing.Point)(resources.GetObject("CaptionImageLabel.Location")));
			this.CaptionImageLabel.Name = "CaptionImageLabel";
			this.CaptionImageLabel.Size = ((System.Drawing.Size)(resources.GetObject("CaptionImageLabel.Size")));
			// 
			// i3Button1
			// 
			this.i3Button1.AccessibleDescription = resources.GetString("i3Button1.AccessibleDescription");
			this.i3Button1.AccessibleName = resources.GetString("i3Button1.AccessibleName");
			this.i3Button1.ActiveColor = System.Drawing.Color.Empty;
			this.i3Button1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("i3Button1.Anchor")));
			this.i3Button1.BackColor = System.Drawing.Color.Black;
			this.i3Button1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("i3Button1.BackgroundImage")));
			this.i3Button1.ButtonStyle = Codice.I3.I3ButtonStyle.Regular;
			this.i3Button1.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.i3Button1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("i3Button1.Dock")));
			this.i3Button1.Enabled = ((bool)(resources.GetObject("i3Button1.Enabled")));
			this.i3Button1.Font = ((System.Drawing.Font)(resources.GetObject("i3Button1.Font")));
			this.i3Button1.ForeColor = System.Drawing.Color.White;
			this.i3Button1.Image = ((System.Drawing.Image)(resources.GetObject("i3Button1.Image")));
			this.i3Button1.ImageDisabled = ((System.Drawing.Image)(resources.GetObject("i3Button1.ImageDisabled")));
			this.i3Button1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("i3Button1.ImeMode")));
			this.i3Button1.Location = ((System.Drawing.Point)(resources.GetObject("i3Button1.Location")));
			this.i3Button1.Name = "i3Button1";
			this.i3Button1.Padding = 0;
			this.i3Button1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("i3Button1.RightToLeft")));
			this.i3Button1.Size = ((System.Drawing.Size)(resources.GetObject("i3Button1.Size")));
			this.i3Button1.TabIndex = ((int)(resources.GetObject("i3Button1.TabIndex")));
			this.i3Button1.Text = resources.GetString("i3Button1.Text");
			this.i3Button1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.i3Button1.TooltipText = resources.GetString("i3Button1.TooltipText");
			this.i3Button1.Visible = ((bool)(resources.GetObject("i3Button1.Visible")));
			// 
			// bottomPanel
			// 
			this.bottomPanel.AccessibleDescription = resources.GetString("bottomPanel.AccessibleDescription");
			this.bottomPanel.AccessibleName = resources.GetString("bottomPanel.AccessibleName");
			this.bottomPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("bottomPanel.Anchor")));
			this.bottomPanel.AutoScroll = ((bool)(resources.GetObject("bottomPanel.AutoScroll")));
			this.bottomPanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("bottomPanel.AutoScrollMargin")));
			this.bottomPanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("bottomPanel.AutoScrollMinSize")));
			this.bottomPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("bottomPanel.BackgroundImage")));
			this.bottomPanel.Controls.Add(this.button1Panel);
			this.bottomPanel.Controls.Add(this.button2Panel);
			this.bottomPanel.Controls.Add(this.button3Panel);
			this.bottomPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("bottomPanel.Dock")));
			this.bottomPanel.Enabled = ((bool)(resources.GetObject("bottomPanel.Enabled")));
			this.bottomPanel.Font = ((System.Drawing.Font)(resources.GetObject("bottomPanel.Font")));
			this.bottomPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("bottomPanel.ImeMode")));
			this.bottomPanel.Location = ((System.Drawing.Point)(resources.GetObject("bottomPanel.Location")));
			this.bottomPanel.Name = "bottomPanel";
			this.bottomPanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("bottomPanel.RightToLeft")));
			this.bottomPanel.Size = ((System.Drawing.Size)(resources.GetObject("bottomPanel.Size")));
			this.bottomPanel.TabIndex = ((int)(resources.GetObject("bottomPanel.TabIndex")));
			this.bottomPanel.Text = resources.GetString("bottomPanel.Text");
			this.bottomPanel.Visible = ((bool)(resources.GetObject("bottomPanel.Visible")));
			// 
			// button1Panel
			// 
			this.button1Panel.AccessibleDescription = resources.GetString("button1Panel.AccessibleDescription");
			this.button1Panel.AccessibleName = resources.GetString("button1Panel.AccessibleName");
			this.button1Panel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("button1Panel.Anchor")));
			this.button1Panel.AutoScroll = ((bool)(resources.GetObject("button1Panel.AutoScroll")));
			this.button1Panel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("button1Panel.AutoScrollMargin")));
			this.button1Panel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("button1Panel.AutoScrollMinSize")));
			this.button1Panel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button1Panel.BackgroundImage")));
			this.button1Panel.Controls.Add(this.i3Button1);
			this.button1Panel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("button1Panel.Dock")));
			this.button1Panel.DockPadding.Bottom = 9;
			this.button1Panel.DockPadding.Left = 2;
			this.button1Panel.DockPadding.Right = 2;
			this.button1Panel.DockPadding.Top = 8;
			this.button1Panel.Enabled = ((bool)(resources.GetObject("button1Panel.Enabled")));
			this.button1Panel.Font = ((System.Drawing.Font)(resources.GetObject("button1Panel.Font")));
			this.button1Panel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("button1Panel.ImeMode")));
			this.button1Panel.Location = ((System.Drawing.Point)(resources.GetObject("button1Panel.Location")));
			this.button1Panel.Name = "button1Panel";
			this.button1Panel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("button1Panel.RightToLeft")));
			this.button1Panel.Size = ((System.Drawing.Size)(resources.GetObject("button1Panel.Size")));
			this.button1Panel.TabIndex = ((int)(resources.GetObject("button1Panel.TabIndex")));
			this.button1Panel.Text = resources.GetString("button1Panel.Text");
			this.button1Panel.Visible = ((bool)(resources.GetObject("button1Panel.Visible")));
			// 
			// button2Panel
			// 
			this.button2Panel.AccessibleDescription = resources.GetString("button2Panel.AccessibleDescription");
			this.button2Panel.AccessibleName = resources.GetString("button2Panel.AccessibleName");
			this.button2Panel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("button2Panel.Anchor")));
			this.button2Panel.AutoScroll = ((bool)(resources.GetObject("button2Panel.AutoScroll")));
			this.button2Panel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("button2Panel.AutoScrollMargin")));
			this.button2Panel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("button2Panel.AutoScrollMinSize")));
			this.button2Panel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button2Panel.BackgroundImage")));
			this.button2Panel.Controls.Add(this.i3Button2);
			this.button2Panel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("button2Panel.Dock")));
			this.button2Panel.DockPadding.Bottom = 9;
			this.button2Panel.DockPadding.Left = 2;
			this.button2Panel.DockPadding.Right = 2;
			this.button2Panel.DockPadding.Top = 8;
			this.button2Panel.Enabled = ((bool)(resources.GetObject("button2Panel.Enabled")));
			this.button2Panel.Font = ((System.Drawing.Font)(resources.GetObject("button2Panel.Font")));
			this.button2Panel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("button2Panel.ImeMode")));
			this.button2Panel.Location = ((System.Drawing.Point)(resources.GetObject("button2Panel.Location")));
			this.button2Panel.Name = "button2Panel";
			this.button2Panel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("button2Panel.RightToLeft")));
			this.button2Panel.Size = ((System.Drawing.Size)(resources.GetObject("button2Panel.Size")));
			this.button2Panel.TabIndex = ((int)(resources.GetObject("button2Panel.TabIndex")));
			this.button2Panel.Text = resources.GetString("button2Panel.Text");
			this.button2Panel.Visible = ((bool)(resources.GetObject("button2Panel.Visible")));
			// 
			// i3Button2
			// 
			this.i3Button2.AccessibleDescription = resources.GetString("i3Button2.AccessibleDescription");
			this.i3Button2.AccessibleName = resources.GetString("i3Button2.AccessibleName");
			this.i3Button2.ActiveColor = System.Drawing.Color.Empty;
			this.i3Button2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("i3Button2.Anchor")));
			this.i3Button2.BackColor = System.Drawing.Color.Black;
			this.i3Button2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("i3Button2.BackgroundImage")));
			this.i3Button2.ButtonStyle = Codice.I3.I3ButtonStyle.Regular;
			this.i3Button2.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.i3Button2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("i3Button2.Dock")));
			this.i3Button2.Enabled = ((bool)(resources.GetObject("i3Button2.Enabled")));
			this.i3Button2.Font = ((System.Drawing.Font)(resources.GetObject("i3Button2.Font")));
			this.i3Button2.ForeColor = System.Drawing.Color.White;
			this.i3Button2.Image = ((System.Drawing.Image)(resources.GetObject("i3Button2.Image")));
			this.i3Button2.ImageDisabled = ((System.Drawing.Image)(resources.GetObject("i3Button2.ImageDisabled")));
			this.i3Button2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("i3Button2.ImeMode")));
			this.i3Button2.Location = ((System.Drawing.Point)(resources.GetObject("i3Button2.Location")));
			this.i3Button2.Name = "i3Button2";
			this.i3Button2.Padding = 0;
			this.i3Button2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("i3Button2.RightToLeft")));
			this.i3Button2.Size = ((System.Drawing.Size)(resources.GetObject("i3Button2.Size")));
			this.i3Button2.TabIndex = ((int)(resources.GetObject("i3Button2.TabIndex")));
			this.i3Button2.Text = resources.GetString("i3Button2.Text");
			this.i3Button2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.i3Button2.TooltipText = resources.GetString("i3Button2.TooltipText");
			this.i3Button2.Visible = ((bool)(resources.GetObject("i3Button2.Visible")));
			// 
			// button3Panel
			// 
			this.button3Panel.AccessibleDescription = resources.GetString("button3Panel.AccessibleDescription");
			this.button3Panel.AccessibleName = resources.GetString("button3Panel.AccessibleName");
			this.button3Panel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("button3Panel.Anchor")));
			this.button3Panel.AutoScroll = ((bool)(resources.GetObject("button3Panel.AutoScroll")));
			this.button3Panel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("button3Panel.AutoScrollMargin")));
			this.button3Panel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("button3Panel.AutoScrollMinSize")));
			this.button3Panel.BackColor = System.Drawing.Color.Black;
			this.button3Panel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button3Panel.BackgroundImage")));
			this.button3Panel.Controls.Add(this.i3Button3);
			this.button3Panel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("button3Panel.Dock")));
			this.button3Panel.DockPadding.Bottom = 9;
			this.button3Panel.DockPadding.Left = 2;
			this.button3Panel.DockPadding.Right = 2;
			this.button3Panel.DockPadding.Top = 8;
			this.button3Panel.Enabled = ((bool)(resources.GetObject("button3Panel.Enabled")));
			this.button3Panel.Font = ((System.Drawing.Font)(resources.GetObject("button3Panel.Font")));
			this.button3Panel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("button3Panel.ImeMode")));
			this.button3Panel.Location = ((System.Drawing.Point)(resources.GetObject("button3Panel.Location")));
			this.button3Panel.Name = "button3Panel";
			this.button3Panel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("button3Panel.RightToLeft")));
			this.button3Panel.Size = ((System.Drawing.Size)(resources.GetObject("button3Panel.Size")));
			this.button3Panel.TabIndex = ((int)(resources.GetObject("button3Panel.TabIndex")));
			this.button3Panel.Text = resources.GetString("button3Panel.Text");
			this.button3Panel.Visible = ((bool)(resources.GetObject("button3Panel.Visible")));
			// 
			// i3Button3
			// 
			this.i3Button3.AccessibleDescription = resources.GetString("i3Button3.AccessibleDescription");
			this.i3Button3.AccessibleName = resources.GetString("i3Button3.AccessibleName");
			this.i3Button3.ActiveColor = System.Drawing.Color.Empty;
			this.i3Button3.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("i3Button3.Anchor")));
			this.i3Button3.BackColor = System.Drawing.Color.Black;
			this.i3Button3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("i3Button3.BackgroundImage")));
			this.i3Button3.ButtonStyle = Codice.I3.I3ButtonStyle.Regular;
			this.i3Button3.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.i3Button3.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("i3Button3.Dock")));
			this.i3Button3.Enabled = ((bool)(resources.GetObject("i3Button3.Enabled")));
			this.i3Button3.Font = ((System.Drawing.Font)(resources.GetObject("i3Button3.Font")));
			this.i3Button3.ForeColor = System.Drawing.Color.White;
			this.i3Button3.Image = ((System.Drawing.Image)(resources.GetObject("i3Button3.Image")));
			this.i3Button3.ImageDisabled = ((System.Drawing.Image)(resources.GetObject("i3Button3.ImageDisabled")));
			this.i3Button3.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("i3Button3.ImeMode")));
			this.i3Button3.Location = ((System.Drawing.Point)(resources.GetObject("i3Button3.Location")));
			this.i3Button3.Name = "i3Button3";
			this.i3Button3.Padding = 0;
			this.i3Button3.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("i3Button3.RightToLeft")));
			this.i3Button3.Size = ((System.Drawing.Size)(resources.GetObject("i3Button3.Size")));
			this.i3Button3.TabIndex = ((int)(resources.GetObject("i3Button3.TabIndex")));
			this.i3Button3.Text = resources.GetString("i3Button3.Text");
			this.i3Button3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.i3Button3.TooltipText = resources.GetString("i3Button3.TooltipText");
			this.i3Button3.Visible = ((bool)(resources.GetObject("i3Button3.Visible")));
			// 
			// showAgainPanel
			// 
			this.showAgainPanel.AccessibleDescription = resources.GetString("showAgainPanel.AccessibleDescription");
			this.showAgainPanel.AccessibleName = resources.GetString("showAgainPanel.AccessibleName");
			this.showAgainPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("showAgainPanel.Anchor")));
			this.showAgainPanel.AutoScroll = ((bool)(resources.GetObject("showAgainPanel.AutoScroll")));
			this.showAgainPanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("showAgainPanel.AutoScrollMargin")));
			this.showAgainPanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("showAgainPanel.AutoScrollMinSize")));
			this.showAgainPanel.BackColor = System.Drawing.Color.White;
			this.showAgainPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("showAgainPanel.BackgroundImage")));
			this.showAgainPanel.Controls.Add(this.dontShowAgaini3CheckBox1);
			this.showAgainPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("showAgainPanel.Dock")));
			this.showAgainPanel.DockPadding.Left = 5;
			this.showAgainPanel.DockPadding.Top = 5;
			this.showAgainPanel.Enabled = ((bool)(resources.GetObject("showAgainPanel.Enabled")));
			this.showAgainPanel.Font = ((System.Drawing.Font)(resources.GetObject("showAgainPanel.Font")));
			this.showAgainPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("showAgainPanel.ImeMode")));
			this.showAgainPanel.Location = ((System.Drawing.Point)(resources.GetObject("showAgainPanel.Location")));
			this.showAgainPanel.Name = "showAgainPanel";
			this.showAgainPanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("showAgainPanel.RightToLeft")));
			this.showAgainPanel.Size = ((System.Drawing.Size)(resources.GetObject("showAgainPanel.Size")));
			this.showAgainPanel.TabIndex = ((int)(resources.GetObject("showAgainPanel.TabIndex")));
			this.showAgainPanel.Text = resources.GetString("showAgainPanel.Text");
			this.showAgainPanel.Visible = ((bool)(resources.GetObject("showAgainPanel.Visible")));
			// 
			// dontShowAgaini3CheckBox1
			// 
			this.dontShowAgaini3CheckBox1.AccessibleDescription = resources.GetString("dontShowAgaini3CheckBox1.AccessibleDescription");
			this.dontShowAgaini3CheckBox1.AccessibleName = resources.GetString("dontShowAgaini3CheckBox1.AccessibleName");
			this.dontShowAgaini3CheckBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("dontShowAgaini3CheckBox1.Anchor")));
			this.dontShowAgaini3CheckBox1.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("dontShowAgaini3CheckBox1.Appearance")));
			this.dontShowAgaini3CheckBox1.BackColor = System.Drawing.Color.White;
			this.dontShowAgaini3CheckBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("dontShowAgaini3CheckBox1.BackgroundImage")));
			this.dontShowAgaini3CheckBox1.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("dontShowAgaini3CheckBox1.CheckAlign")));
			this.dontShowAgaini3CheckBox1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("dontShowAgaini3CheckBox1.Dock")));
			this.dontShowAgaini3CheckBox1.Enabled = ((bool)(resources.GetObject("dontShowAgaini3CheckBox1.Enabled")));
			this.dontShowAgaini3CheckBox1.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("dontShowAgaini3CheckBox1.FlatStyle")));
			this.dontShowAgaini3CheckBox1.Font = ((System.Drawing.Font)(resources.GetObject("dontShowAgaini3CheckBox1.Font")));
			this.dontShowAgaini3CheckBox1.ForceDrawFocusBorder = true;
			this.dontShowAgaini3CheckBox1.ForeColor = System.Drawing.Color.Black;
			this.dontShowAgaini3CheckBox1.Image = ((System.Drawing.Image)(resources.GetObject("dontShowAgaini3CheckBox1.Image")));
			this.dontShowAgaini3CheckBox1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("dontShowAgaini3CheckBox1.ImageAlign")));
			this.dontShowAgaini3CheckBox1.ImageIndex = ((int)(resources.GetObject("dontShowAgaini3CheckBox1.ImageIndex")));
			this.dontShowAgaini3CheckBox1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("dontShowAgaini3CheckBox1.ImeMode")));
			this.dontShowAgaini3CheckBox1.Location = ((System.Drawing.Point)(resources.GetObject("dontShowAgaini3CheckBox1.Location")));
			this.dontShowAgaini3CheckBox1.Name = "dontShowAgaini3CheckBox1";
			this.dontShowAgaini3CheckBox1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("dontShowAgaini3CheckBox1.RightToLeft")));
			this.dontShowAgaini3CheckBox1.Size = ((System.Drawing.Size)(resources.GetObject("dontShowAgaini3CheckBox1.Size")));
			this.dontShowAgaini3CheckBox1.TabIndex = ((int)(resources.GetObject("dontShowAgaini3CheckBox1.TabIndex")));
			this.dontShowAgaini3CheckBox1.Text = resources.GetString("dontShowAgaini3CheckBox1.Text");
			this.dontShowAgaini3CheckBox1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("dontShowAgaini3CheckBox1.TextAlign")));
			this.dontShowAgaini3CheckBox1.Visible = ((bool)(resources.GetObject("dontShowAgaini3CheckBox1.Visible")));
			this.dontShowAgaini3CheckBox1.Leave += new System.EventHandler(this.dontShowAgaini3CheckBox1_Leave);
			// 
			// textPanel
			// 
			this.textPanel.AccessibleDescription = resources.GetString("textPanel.AccessibleDescription");
			this.textPanel.AccessibleName = resources.GetString("textPanel.AccessibleName");
			this.textPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("textPanel.Anchor")));
			this.textPanel.AutoScroll = ((bool)(resources.GetObject("textPanel.AutoScroll")));
			this.textPanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("textPanel.AutoScrollMargin")));
			this.textPanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("textPanel.AutoScrollMinSize")));
			this.textPanel.BackColor = System.Drawing.Color.White;
			this.textPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("textPanel.BackgroundImage")));
			this.textPanel.Controls.Add(this.texti3Label);
			this.textPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("textPanel.Dock")));
			this.textPanel.DockPadding.Bottom = 5;
			this.textPanel.DockPadding.Left = 2;
			this.textPanel.DockPadding.Right = 2;
			this.textPanel.DockPadding.Top = 2;
			this.textPanel.Enabled = ((bool)(resources.GetObject("textPanel.Enabled")));
			this.textPanel.Font = ((System.Drawing.Font)(resources.GetObject("textPanel.Font")));
			this.textPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("textPanel.ImeMode")));
			this.textPanel.Location = ((System.Drawing.Point)(resources.GetObject("textPanel.Location")));
			this.textPanel.Name = "textPanel";
			this.textPanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("textPanel.RightToLeft")));
			this.textPanel.Size = ((System.Drawing.Size)(resources.GetObject("textPanel.Size")));
			this.textPanel.TabIndex = ((int)(resources.GetObject("textPanel.TabIndex")));
			this.textPanel.Text = resources.GetString("textPanel.Text");
			this.textPanel.Visible = ((bool)(resources.GetObject("textPanel.Visible")));
			// 
			// texti3Label
			// 
			this.texti3Label.AccessibleDescription = resources.GetString("texti3Label.AccessibleDescription");
			this.texti3Label.AccessibleName = resources.GetString("texti3Label.AccessibleName");
			this.texti3Label.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("texti3Label.Anchor")));
			this.texti3Label.AutoSize = ((bool)(resources.GetObject("texti3Label.AutoSize")));
			this.texti3Label.AutoWidth = false;
			this.texti3Label.BackColor = System.Drawing.Color.Transparent;
			this.texti3Label.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("texti3Label.Dock")));
			this.texti3Label.Enabled = ((bool)(resources.GetObject("texti3Label.Enabled")));
			this.texti3Label.Font = ((System.Drawing.Font)(resources.GetObject("texti3Label.Font")));
			this.texti3Label.Image = ((System.Drawing.Image)(resources.GetObject("texti3Label.Image")));
			this.texti3Label.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("texti3Label.ImageAlign")));
			this.texti3Label.ImageIndex = ((int)(resources.GetObject("texti3Label.ImageIndex")));
			this.texti3Label.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("texti3Label.ImeMode")));
			this.texti3Label.Location = ((System.Drawing.Point)(resources.GetObject("texti3Label.Location")));
			this.texti3Label.Name = "texti3Label";
			this.texti3Label.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("texti3Label.RightToLeft")));
			this.texti3Label.Size = ((System.Drawing.Size)(resources.GetObject("texti3Label.Size")));
			this.texti3Label.TabIndex = ((int)(resources.GetObject("texti3Label.TabIndex")));
			this.texti3Label.Text = resources.GetString("texti3Label.Text");
			this.texti3Label.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("texti3Label.TextAlign")));
			this.texti3Label.UseMnemonic = false;
			this.texti3Label.Visible = ((bool)(resources.GetObject("texti3Label.Visible")));
			// 
			// i3ImageList1
			// 
			this.i3ImageList1.ImageItems.AddRange(new Codice.I3.ImageItem[] {
				this.imageItem1,
				this.imageItem2,
				this.imageItem3,
				this.imageItem4});
			// 
			// imageItem1
			// 
			this.imageItem1.Image = ((System.Drawing.Image)(resources.GetObject("imageItem1.Image")));
			this.imageItem1.Name = "imageItem1";
			// 
			// imageItem2
			// 
			this.imageItem2.Image = ((System.Drawing.Image)(resources.GetObject("imageItem2.Image")));
			this.imageItem2.Name = "imageItem2";
			// 
			// imageItem3
			// 
			this.imageItem3.Image = ((System.Drawing.Image)(resources.GetObject("imageItem3.Image")));
			this.imageItem3.Name = "imageItem3";
			// 
			// imageItem4
			// 
			this.imageItem4.Image = ((System.Drawing.Image)(resources.GetObject("imageItem4.Image")));
			this.imageItem4.Name = "imageItem4";
			// 
			// I3MessageBox
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.textPanel);
			this.Controls.Add(this.showAgainPanel);
			this.Controls.Add(this.bottomPanel);
			this.DockPadding.Left = 4;
			this.DockPadding.Right = 4;
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximizeBox = false;
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "I3MessageBox";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.ShowInTaskbar = false;
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.Controls.SetChildIndex(this.CaptionPanel, 0);
			this.Controls.SetChildIndex(this.bottomPanel, 0);
			this.Controls.SetChildIndex(this.showAgainPanel, 0);
			this.Controls.SetChildIndex(this.textPanel, 0);
			this.CaptionPanel.ResumeLayout(false);
			this.bottomPanel.ResumeLayout(false);
			this.button1Panel.ResumeLayout(false);
			this.button2Panel.ResumeLayout(false);
			this.button3Panel.ResumeLayout(false);
			this.showAgainPanel.ResumeLayout(false);
			this.textPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		#region Público

		/// <summary>
		/// Tip overloads fill in defaults (no owner, empty caption, OK button, no icon, first
		/// button as default) and end in the full ShowTip.
		/// </summary>
		public static DialogResult ShowTip(
			string key,
			string text)
		{
			return ShowTip(
				null,
				key,
				text);
		}

		public static DialogResult ShowTip(
			IWin32Window window,
			string key,
			string text)
		{
			return ShowTip(
				window,
				key,
				text,
				string.Empty,
				MessageBoxButtons.OK,
				MessageBoxIcon.None);
		}

		public static DialogResult ShowTip(
			string key,
			string text,
			string caption,
			MessageBoxButtons buttons,
			MessageBoxIcon icon)
		{
			return ShowTip(
				key,
				text,
				caption,
				buttons,
				icon,
				MessageBoxDefaultButton.Button1);
		}

		public static DialogResult ShowTip(
			IWin32Window window,
			string key,
			string text,
			string caption,
			MessageBoxButtons buttons,
			MessageBoxIcon icon)
		{
			return ShowTip(
				window,
				key,
				text,
				caption,
				buttons,
				icon,
				MessageBoxDefaultButton.Button1);
		}

		public static DialogResult ShowTip(
			string key,
			string text,
			string caption,
			MessageBoxButtons buttons,
			MessageBoxIcon icon, 
			MessageBoxDefaultButton defaultButton)
		{
			return ShowTip(
				null,
				key,
				text,
				caption,
				buttons,
				icon,
				defaultButton);
		}

		public static DialogResult ShowTip(
			IWin32Window window,
			string key,
			string text,
			string caption,
			MessageBoxButtons buttons,
			MessageBoxIcon icon, 
			MessageBoxDefaultButton defaultButton)
		{
			// A tip whose key is already stored is not shown at all, and the caller gets
			// DialogResult.None.
			if (!NeedShow(key))
				return DialogResult.None;

			I3MessageBox dialog = new I3MessageBox();
			dialog.SetText(text);
			dialog.SetCaption(caption);
			dialog.SetButtons(buttons, MessageBoxButtonsText.DefaultText);
			dialog.SetIcon(icon);
			dialog.SetDefaultButton(defaultButton);
			// Set last so the check-box panel and its extra minimum height are added after text,
			// caption and buttons are in place.
			dialog.SetTipKey(key);

			DialogResult dlgRslt = DisplayWindow(dialog, window);
			// The form is disposed right after the modal call returns; the result is read before
			// that.
			dialog.Dispose();
			return dlgRslt;
		}
		#endregion

		#region static Show methods to simulate MessageBox replacement

		/// <summary>
		/// These Show overloads mirror MessageBox.Show and forward to the full overload, which uses
		/// the standard message box rather than this dialog.
		/// </summary>
		public static DialogResult Show(
			string text)
		{
			return Show(
				text,
				string.Empty,
				MessageBoxButtons.OK,
				MessageBoxIcon.None);
		}

		public static DialogResult Show(
			IWin32Window window,
			string text)
		{
			return Show(
				window,
				text,
				string.Empty,
				MessageBoxButtons.OK,
				MessageBoxIcon.None);
		}

		public static DialogResult Show(
			string text,
			string caption,
			MessageBoxButtons buttons,
			MessageBoxIcon icon)
		{
			return Show(
				text,
				caption,
				buttons,
				icon,
				MessageBoxDefaultButton.Button1);
		}

		public static DialogResult Show(
			IWin32Window window,
			string text,
			string caption,
			MessageBoxButtons buttons,
			MessageBoxIcon icon)
		{
			return Show(
				window,
				text,
				caption,
				buttons,
				icon,
				MessageBoxDefaultButton.Button1);
		}

		public static DialogResult Show(
			string text,
			string caption,
			MessageBoxButtons buttons,
			MessageBoxIcon icon, 
			MessageBoxDefaultButton defaultButton)
		{
			return Show(
				null,
				text,
				caption,
				buttons,
				icon,
				defaultButton);
		}

		public static DialogResult Show(
			IWin32Window window,
			string text,
			string caption,
			MessageBoxButtons buttons,
			MessageBoxIcon icon, 
			MessageBoxDefaultButton defaultButton)
		{
			// An empty or null caption is replaced by the product name before calling the standard
			// message box.
			if (caption==null || caption==string.Empty)
			{
				caption = Application.ProductName;
			}

			return MessageBox.Show(
				window,
				text,
				caption,
				buttons,
				icon,
				defaultButton);
		}

		/// <summary>
		/// These overloads default the owner to none and the button texts to
		/// MessageBoxButtonsText.DefaultText before calling the full version.
		/// </summary>
		public static DialogResult ShowWithAgainQuestion(
			string text,
			MessageBoxButtons buttons,
			MessageBoxIcon icon,
			ref bool bShowAgain)
		{
			return ShowWithAgainQuestion(
				null,
				text,
				null, 
				buttons,
				icon,
				MessageBoxDefaultButton.Button1,
				ref bShowAgain,
				MessageBoxButtonsText.DefaultText);
		}

		public static DialogResult ShowWithAgainQuestion(
			string text,
			string caption,
			MessageBoxButtons buttons,
			MessageBoxIcon icon,
			ref bool bShowAgain, 
			MessageBoxButtonsText buttonsText)
		{
			return ShowWithAgainQuestion(
				null,
				text,
				caption,
				buttons,
				icon,
				MessageBoxDefaultButton.Button1,
				ref bShowAgain,
				buttonsText);
		}

		public static DialogResult ShowWithAgainQuestion(
			string text,
			string caption,
			MessageBoxButtons buttons,
			MessageBoxIcon icon,
			ref bool bShowAgain)
		{
			return ShowWithAgainQuestion(
				null,
				text,
				caption,
				buttons,
				icon,
				MessageBoxDefaultButton.Button1,
				ref bShowAgain,
				MessageBoxButtonsText.DefaultText);
		}

		public static DialogResult ShowWithAgainQuestion(
			string text,
			string caption,
			MessageBoxButtons buttons,
			MessageBoxIcon icon,
			MessageBoxDefaultButton defaultButton,
			ref bool bShowAgain)
		{
			return ShowWithAgainQuestion(
				null,
				text,
				caption,
				buttons,
				icon,
				defaultButton,
				ref bShowAgain,
				MessageBoxButtonsText.DefaultText);
		}

		public static DialogResult ShowWithAgainQuestion(
			IWin32Window window,
			string text,
			string caption,
			MessageBoxButtons buttons,
			MessageBoxIcon icon, 
			MessageBoxDefaultButton defaultButton,
			ref bool bShowAgain, 
			MessageBoxButtonsText buttonsText)
		{
			// When the caller's flag is already false the dialog is skipped and None is returned,
			// leaving the flag unchanged.
			if (!bShowAgain)
				return DialogResult.None;

			I3MessageBox dialog = new I3MessageBox();
			dialog.SetText(text);
			dialog.SetCaption(caption);
			dialog.SetButtons(buttons, buttonsText);
			dialog.SetIcon(icon);
			dialog.SetDefaultButton(defaultButton);
			// Shows the check box without setting a tip key, so the choice is returned through
			// bShowAgain instead of being written to the tips file.
			dialog.showAgainPanel.Visible = true;

			DialogResult dlgRslt = DisplayWindow(dialog, window);
			// Read after ShowDialog returns and before Dispose, while the check box state is still
			// available.
			bShowAgain = !dialog.dontShowAgaini3CheckBox1.Checked;
			dialog.Dispose();
			return dlgRslt;
		}

		#endregion

		#region Metodos estáticos internos

		/// <summary>
		/// Shows the dialog modally, with the given owner when one is supplied.
		/// </summary>
		internal static DialogResult DisplayWindow(
			Form dialog,
			IWin32Window ownerWindow)
		{
			if (ownerWindow == null)
				return dialog.ShowDialog();

			return dialog.ShowDialog(ownerWindow);
		}

		#endregion

		/// <summary>
		/// Turns off the forced focus border once focus moves away from the check box.
		/// </summary>
		private void dontShowAgaini3CheckBox1_Leave(object sender, EventArgs e)
		{
			dontShowAgaini3CheckBox1.ForceDrawFocusBorder = false;	
		}

		/// <summary>
		/// Minimum text width in pixels for a button panel before padding is added.
		/// </summary>
		private static int DEFAULT_SIZE = 86;
		/// <summary>
		/// Extra pixels added to each button panel's text width.
		/// </summary>
		private static int DEFAULT_PADDING_WIDTH = 16;
	}
}
