using System;
using System.Drawing;
using System.Collections;
using System.Text;

namespace Codice.I3
{
	/// <summary>
	/// Lays text out as sections, each with its own font, brush and link. The layout is cached in
	/// mSections and rebuilt on the next Render after any change.
	/// </summary>
	public abstract class I3TextRenderer : IDisposable
	{
		public virtual Font BaseFont
		{
			get { return mBaseFont; }
			set 
			{ 
				mBaseFont = value; 
				if (mLinkFont != null)
					mLinkFont.Dispose();
				// The underlined link font is derived from the base font and owned here. The base
				// font is not disposed by this class.
				mLinkFont = new Font(mBaseFont,FontStyle.Underline);
				SignalUpdateNeeded();
			}
		}

		public string Text
		{
			get { return mText; }
			set { mText = value; SignalUpdateNeeded(); }
		}

		public Rectangle Bounds
		{
			get { return mBounds; }
			set { mBounds = value; SignalUpdateNeeded(); }
		}

		public Rectangle TextBounds { get { return mTextBounds; } }

		protected Rectangle mBounds = new Rectangle(0,0,100,50);
		protected string mText;
		protected ArrayList mSections = null;

		protected Font mBaseFont;

		protected Font mLinkFont;

		// state info for building sections
		private StringBuilder mCurrentText;
		private Rectangle mCurrentBounds;
		private I3TextSection mCurrentSection;
		protected Rectangle mTextBounds = Rectangle.Empty;

		public I3TextRenderer(string text,Font font)
		{
			// Assigned through the property so that mLinkFont gets created.
			BaseFont = font;
			mText = text;
			SignalUpdateNeeded();
		}

		public virtual void Render(Graphics g)
		{
			InternalUpdateSections(g);
			foreach(I3TextSection s in mSections)
			{
				s.Paint(g,mBounds.X,mBounds.Y);
			}
		}

		/// <summary>
		/// return the link/content at a given point, null if no section is found
		/// or if the section item doesn't have content
		/// </summary>
		public virtual string GetObjectAt(int x,int y)
		{
			if (mSections == null)
				return null;

			foreach (I3TextSection s in mSections)
			{
				// The first matching section wins. Before the first Render there are no sections,
				// so the result is null.
				if (s.Bounds.Contains(x,y)) return s.Link;
			}

			return null;
		}

		private void InternalUpdateSections(Graphics g)
		{
			// A null list means the layout is stale. Otherwise the cached sections are reused.
			if (mSections != null)
				return;

			BeginSectionUpdate();

			UpdateSections(g);

			// Flushes the section still being built.
			ConfirmCurrentSection();
		}


		protected abstract void UpdateSections(Graphics g);

		protected void SignalUpdateNeeded()
		{
			mSections = null;
		}

		/// <summary>
		/// initilize the state of the calls to add content
		/// </summary>
		protected void BeginSectionUpdate()
		{
			mCurrentText = new StringBuilder();
			mCurrentBounds = Rectangle.Empty;
			mCurrentSection = new I3TextSection();
			mCurrentSection.Font = mBaseFont;

			mTextBounds = Rectangle.Empty;
			mSections = new ArrayList();
		}

		protected void PushContent(Graphics g,string text,Font font,Brush brush,string link)
		{
			// look if attributes. font, brush, link changed


			if (mCurrentSection.Font != font ||
				mCurrentSection.Brush != brush ||
				mCurrentSection.Link != link)
			{
				ConfirmCurrentSection();

				mCurrentSection.Set(font,brush,link);

				// After a change of attributes the new section starts where the previous one
				// ended, on the same line.
				mCurrentBounds = new Rectangle(mCurrentBounds.Right,mCurrentBounds.Y,0,mCurrentBounds.Height);
			}
				
			RectangleF s = GetTextSize(g,text,font);

			// see if we are leaving current column
			if (mCurrentBounds.Right + s.X + s.Width > mBounds.Width)
			{
				ConfirmCurrentSection();

				mCurrentSection.Set(font,brush,link);

				mCurrentBounds = new Rectangle(0, mCurrentBounds.Bottom ,0,0);
				text = text.TrimStart();

				s = GetTextSize(g,text,font);
			}

			// Set height first
			if (mCurrentBounds.Height < s.Bottom)
			{
				mCurrentBounds.Height = (int) s.Bottom;
			}

			// The width is truncated to int on each push, so many small pieces can undershoot the
			// true width.
			mCurrentBounds.Width += (int) s.Width;

			mCurrentText.Append(text);

			UpdateTextBounds();
		}

		protected void DoNewLine(Graphics g)
		{
			// Measured with the current section's font before ConfirmCurrentSection replaces that
			// section.
			RectangleF s = GetTextSize(g," ",mCurrentSection.Font);

			ConfirmCurrentSection();

			mCurrentBounds = new Rectangle(0, mCurrentBounds.Bottom ,0,0);

			// Set height first, new font may be bigger
			if (mCurrentBounds.Height < s.Bottom)
			{
				mCurrentBounds.Height = (int) s.Bottom;
			}

			UpdateTextBounds();
		}

		private void UpdateTextBounds()
		{
			// Only grows, toward the furthest right and bottom edges. BeginSectionUpdate resets
			// it.
			if (mTextBounds.Right < mCurrentBounds.Right) mTextBounds.Width = mCurrentBounds.Right;
			if (mTextBounds.Bottom < mCurrentBounds.Bottom) mTextBounds.Height= mCurrentBounds.Bottom;
		}

		/// <summary>
		/// obtain the size of the given text when rendered on graphcs g with specified font
		/// </summary>
		/// <param name="g">graphics to be used for font calculation</param>
		/// <param name="text">text to measure</param>
		/// <param name="font">font used to render text</param>
		private  static RectangleF GetTextSize(Graphics g,string text,Font font)
		{
			// Null or empty text measures as empty and adds no width.
			if (text == null || text=="")
				return RectangleF.Empty;

			CharacterRange[] characterRanges = {new CharacterRange(0, text.Length) };

			StringFormat stringFormat = new StringFormat();
			// Without this flag trailing spaces would not be measured, and pieces like " palabra"
			// would pack too tightly.
			stringFormat.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;

			stringFormat.SetMeasurableCharacterRanges(characterRanges);
            
			Region[] stringRegions = g.MeasureCharacterRanges(text,font,new RectangleF(0, 0, float.MaxValue, float.MaxValue),stringFormat);

			// Get the bounding rectangle for the first character range in the 
			// text string.
			RectangleF bounds = stringRegions[0].GetBounds(g);
			foreach (Region region in stringRegions)
				region.Dispose();
			stringFormat.Dispose();
			return bounds;
		}

		void ConfirmCurrentSection()
		{
			mCurrentSection.Bounds = mCurrentBounds;
			mCurrentSection.Text = mCurrentText.ToString();
			
			// Sections with no text are dropped, such as the initial one when the first push
			// already changes attributes.
			if (mCurrentSection.Text != "")
			{
				mSections.Add(mCurrentSection);
			}

			mCurrentText = new StringBuilder();
			mCurrentSection = new I3TextSection();
		}

		public virtual void Dispose()
		{
			if (mLinkFont != null)
				mLinkFont.Dispose();
		}

	}
}
