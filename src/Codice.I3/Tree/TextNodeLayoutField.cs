#region Using

using System;
using System.Drawing;
using System.Drawing.Text;

#endregion

namespace Codice.I3.Tree
{
	/// <summary>
	/// Summary description for TextNodeLayoutField.
	/// </summary>
	public class TextNodeLayoutField : TreeNodeLayoutField
	{
		#region Globals
		protected const int CAPTION_TEXT_SEPARATOR = 5;
		/// <summary>
		/// -1 means the caption has not been measured yet. The first measurement is kept, so a
		/// later change to Caption or CaptionFont is not measured again.
		/// </summary>
		protected int mCaptionLength = -1;						// Field to keep track of the caption length proper
		protected int mTextLineHeight = -1;						// Field to keep track of the default text line height proper

		/// <summary>
		/// The location that the field should be drawn at relative to the parent location.  The y is mainly 
		/// used for height different calculations and scrolling, not static coordinates.
		/// </summary>
		public Point Location;
		/// <summary>
		/// Bold-looking heading to the left of this field of text.
		/// </summary>
		public string Caption;
		/// <summary>
		/// Text for the field.  If empty string or null...
		/// </summary>
		public string Text;
		/// <summary>
		/// Binding property name for the text for the field.  This will be used instead of the actual value 
		/// in the Text field above if it is not null.
		/// </summary>
		public string TextBindingPropertyName;
		/// <summary>
		/// Font for the caption, which is bold-looking
		/// </summary>
		public Font CaptionFont;
		/// <summary>
		/// Font for the field text
		/// </summary>
		public Font TextFont;
		/// <summary>
		/// The width for this field
		/// </summary>
		public int Width;
		/// <summary>
		/// Custom text brush for rendering the text
		/// </summary>
		public System.Drawing.Brush	CustomTextBrush;

		/// <summary>
		/// Location.Y shifted by the delta from the last Render. It places the field on screen,
		/// while Location.Y stays the layout position.
		/// </summary>
		public int RenderY;

		protected StringFormat mTextFormat;						// The text format that all captions and text inherit
		#endregion

		#region Constructor
		/// <summary>
		/// TextNodeLayoutField constructor with zero for width
		/// </summary>
		public TextNodeLayoutField(int x, int y, string caption, Font captionFont, string text, string textproperty, Font textFont) : this(x, y, 0, caption, captionFont, text, textproperty, textFont)
		{
		}

		/// <summary>
		/// TextNodeLayoutField constructor
		/// </summary>
		public TextNodeLayoutField(int x, int y, int width, string caption, Font captionFont, string text, string textproperty, Font textFont) : this (x, y, width, caption, captionFont, text, textproperty, textFont, null)
		{
		}

		/// <summary>
		/// TextNodeLayoutField constructor
		/// </summary>
		public TextNodeLayoutField(int x, int y, int width, string caption, Font captionFont, string text, string textproperty, Font textFont, Brush textBrush)
		{
			Location.X				= x;
			Location.Y				= y;

			// Keep track of the y value here - it gets dynamically changed in height change cases
			RenderY					= y;

			Text					= text;
			Caption					= caption;
			TextBindingPropertyName = textproperty;
			TextFont				= textFont;
			CaptionFont				= captionFont;
			Width					= width;
			CustomTextBrush			= textBrush;

			// Text that does not fit is cut with an ellipsis. LineLimit shows only whole lines,
			// and FitBlackBox lets glyphs overhang the layout box.
			mTextFormat				= new StringFormat();
			mTextFormat.Trimming	= System.Drawing.StringTrimming.EllipsisCharacter;
			mTextFormat.FormatFlags = System.Drawing.StringFormatFlags.FitBlackBox | System.Drawing.StringFormatFlags.LineLimit;
		}
		#endregion

		#region Protected Methods

		/// <summary>
		/// Method to get the text for the TextField.
		/// </summary>
		/// <param name="parent">The parent TreeListView containing the text</param>
		/// <param name="node">The node being rendered</param>
		/// <returns>Text (possibly empty string) for the field</returns>
		protected virtual string GetText(TreeListView parent, TreeListNode node)
		{
			string text = "";
			// A binding name takes precedence over Text. A null or unreadable bound value shows as
			// an empty string.
			if (TextBindingPropertyName != null)
			{
				// A null Tag makes GetMemberValue return null, which gives an empty string here.
				object value = parent.bindingManager.GetMemberValue(node.Tag, TextBindingPropertyName);
				text = value != null ? value.ToString() : "";
			}
			else
			{
				if (Text != null)
					text = Text;
			}

			return text;
		}
		#endregion
		#region Overridden Methods from Control

		/// <summary>
		/// Virtual override to draw ourselves.
		/// </summary>
		public override int Render(Graphics g, TreeListNode node, Rectangle rect, TreeListView parent, I3ImageList layoutImageList, int delta)
		{
			// Update our render y
			RenderY			= Location.Y + delta;

			// Do the internal render
			RenderInternal(g, node, rect, parent, layoutImageList, true);

			// Single-line fields never grow, so the height change is always 0.
			return 0;
		}

		/// <summary>
		/// Internal render method to help with performance of things like height changing calculations
		/// </summary>
		protected virtual int RenderInternal(Graphics g, TreeListNode node, Rectangle rect, TreeListView parent, I3ImageList layoutImageList, bool addToActive)
		{
			// The previous hint is restored after drawing, so later drawing on g is not affected.
			TextRenderingHint oldHint = g.TextRenderingHint;
			g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

			// A custom brush overrides the view's foreground brush for both the caption and the
			// text.
			Brush brush = (CustomTextBrush != null) ? CustomTextBrush : parent.TextForegroundBrush;

			// Draw the caption if needed
			DrawCaption(g, rect, parent, brush, addToActive);
			// Draw the node field text
			int height = DrawText(g, rect, parent, node, brush, addToActive);

			g.TextRenderingHint = oldHint;
			
			return height;
		}

		/// <summary>
		/// Method to draw the caption of the field using the provided graphics surface
		/// with the other provided parameters.
		/// </summary>
		protected void DrawCaption(Graphics g, Rectangle rect, TreeListView parent, Brush brush, bool addToActive)
		{
			// Abort if there's nothing to draw
			if (Caption == null || Caption == string.Empty)
				return;

			// The caption is drawn before the text because measuring it sets mCaptionLength, and
			// GetTextRectangle uses that value to move the text right.
			Font captionFont		= CaptionFont != null ? CaptionFont : parent.Font ;
			Rectangle caption		= GetCaptionRectangle(g, rect, captionFont);
			
			g.DrawString(Caption, captionFont, brush, caption, mTextFormat);

			// Add our rectangle to the tree node layout field
			if (addToActive)
				parent.activeRects.Add(caption, this);
		}

		protected Rectangle GetCaptionRectangle(Graphics g, Rectangle rect, Font captionFont)
		{
			int x					= rect.X + Location.X;
			int y					= rect.Y + RenderY;
			// The caption is clipped to the field's available width.
			int length				= Math.Min(GetCaptionLength(g, Caption, captionFont), GetTotalAvailableWidth(rect));
			int height				= GetHeight(g, captionFont, Caption, length);
			
			return new Rectangle(x, y, length, height);
		}

		protected int GetCaptionLength(Graphics g, string caption, Font captionFont)
		{
			// Do nothing if we've already calculated the length
			if (mCaptionLength != -1)
				return mCaptionLength;

			SizeF size		= g.MeasureString(Caption, captionFont);
			// Adds 1 to make up for truncating the measured width, so 41.6 becomes 42.
			mCaptionLength	= (int)size.Width + 1;
			
			// The line height is taken from the caption's first measurement only.
			if (mTextLineHeight == -1)
				mTextLineHeight = (int)size.Height;

			return mCaptionLength;
		}

		/// <summary>
		/// Method to get the total available width for this field assuming both the Text and Caption are 
		/// placed on the same line.
		/// </summary>
		protected virtual int GetTotalAvailableWidth(Rectangle rect)
		{
			// When Width is below 1, the field fills the rest of the row, and a negative Width
			// adds to it. For example, with rect width 300, X 20 and Width -10, this gives 290. A
			// positive Width caps the field at that width.
			int availableWidth		= rect.Width - Location.X;
			if (Width < 1)
			{
				return availableWidth - Width;
			}
			else
				return Math.Min(availableWidth, Width);
		}

		/// <summary>
		/// Method to return the width available for TEXT.  If GetCaptionLength
		/// hasn't been called, this will return the total width available.
		/// </summary>
		protected int GetTextAvailableWidth(Rectangle rect)
		{
			int availableWidth		= GetTotalAvailableWidth(rect);

			// Before the caption has been measured, the text gets the whole width.
			if (mCaptionLength == -1)
			{
				return availableWidth;
			}
			else
			{
				// For example, with 200 available and a 42-pixel caption, 200 - (42 + 10) = 148 is
				// left for the text.
				availableWidth		-= (mCaptionLength + 10);	// 10 for the blank space between 
				// A caption wider than the field leaves zero width for the text, not a negative
				// one.
				if (availableWidth < 0)
				{
					return 0;
				}
				else
					return availableWidth;
			}
		}

		/// <summary>
		/// Method to draw the description text of the field using the provided graphics surface
		/// with the other provided parameters.
		/// </summary>
		/// <returns>Returns the height of the text portion of this field.</returns>
		protected virtual int DrawText(Graphics g, Rectangle rect, TreeListView parent, TreeListNode node, Brush brush, bool addToActive)
		{
			string text				= GetText(parent, node);

			// Bail if we have nothing to draw
			if (text == null || text == string.Empty)
				return 0;

			Font textFont			= TextFont != null ? TextFont : parent.Font ;

			Rectangle rectText		= GetTextRectangle(g, rect, textFont, text);
				
			g.DrawString(text, textFont, brush, rectText, mTextFormat);

			// Add a text rect to the active rects
			if (addToActive)
				parent.activeRects.Add(rectText, this);

			return rectText.Height;
		}

		protected  Rectangle GetTextRectangle(Graphics g, Rectangle rect, Font textFont, string text)
		{
			int x = rect.X + Location.X;
			// The text moves past the caption only after the caption has been measured. If it has
			// not, the text starts at the field's own X.
			if (mCaptionLength > 0)
			{
				x += mCaptionLength + CAPTION_TEXT_SEPARATOR;
			}
			int y					= rect.Y + RenderY;
			int length				= GetTextAvailableWidth(rect);
			int height				= GetHeight(g, textFont, text, length);

			return new Rectangle(x, y, length, height);
		}

		protected virtual int GetTextLineHeight(Graphics g, Font f, string text, int width)
		{
			// Measured without a width, so the text is never wrapped and the height is one line.
			return (int)g.MeasureString(text, f).Height;
		}
		
		protected virtual int GetHeight(Graphics g, Font f, string text, int width)
		{
			return GetTextLineHeight(g, f, text, width);
		}

		/// <summary>
		/// Method to return the height of the text in the field relative to the provided width restriction.
		/// </summary>
		/// <param name="g">The graphics context in which to measure the text (prevent interruptions to saved state).</param>
		/// <param name="parent">Reference to the view</param>
		/// <param name="node">Reference to the node</param>
		/// <param name="width">Width to constrain the measurement of the text.</param>
		public override int GetHeight(Graphics g, TreeListView parent, TreeListNode node, int width)
		{
			// the caption and the text, each measured at the width it is drawn in
			Rectangle rect = new Rectangle(0, 0, width, 0);
			// Measured in a rectangle with rect.X and rect.Y at zero. Only the heights are used.
			int captionHeight = (Caption == null || Caption == string.Empty) ? 0 :
				GetCaptionRectangle(g, rect, CaptionFont != null ? CaptionFont : parent.Font).Height;

			// The field is as tall as the taller of its caption and its text.
			return Math.Max(captionHeight, GetTextRectangle(g, rect, TextFont != null ? TextFont : parent.Font, GetText(parent, node)).Height);
		}
		#endregion

		#region TreeNodeLayoutField overrides

		public override int GetY(Graphics g, TreeListView parent, TreeListNode node)
		{
			// Gives the layout position, not the scrolled RenderY.
			return Location.Y;
		}
		#endregion
	}

	/// <summary>
	/// Summary description for MultiLineTextLayoutField.
	/// </summary>
	public class MultiLineTextLayoutField : TextNodeLayoutField
	{
		public int MinHeight;

		public MultiLineTextLayoutField(int x, int y, int width, int minHeight, string caption, Font captionFont, string text, 
										string textproperty, Font textFont) : base(x, y, caption, captionFont, text, textproperty, textFont)
		{
			Width = width;
			MinHeight = minHeight;
		}

		protected override int GetTextLineHeight(Graphics g, Font f, string text, int width)
		{
			// Wraps at the given width, so the height grows with the number of lines.
			return (int)g.MeasureString(text, f, width).Height;
		}

		public override int Render(Graphics g, TreeListNode node, Rectangle rect, TreeListView parent, I3ImageList layoutImageList, int delta)
		{
			// Update our render y
			RenderY = Location.Y + delta;

			// addToActive is false, so this field adds no rectangles to parent.activeRects.
			int renderheight = RenderInternal(g, node, rect, parent, layoutImageList, false);

			// Return the difference between this height and our minimum
			if (renderheight < MinHeight)
				return 0;
			else
				return renderheight - MinHeight;
		}

		/// <summary>
		/// The field is its minimum height, grown by the text that doesn't fit in it.
		/// </summary>
		public override int GetHeight(Graphics g, TreeListView parent, TreeListNode node, int width)
		{
			return MinHeight + GetGrowth(g, parent, node, width);
		}

		public override int GetGrowth(Graphics g, TreeListView parent, TreeListNode node, int width)
		{
			// Calls TextNodeLayoutField.GetHeight, not the override in this class, so the
			// calculation does not recurse.
			int growth = base.GetHeight(g, parent, node, width) - MinHeight;
			return growth > 0 ? growth : 0;
		}

	}

	/// <summary>
	/// Summary description for MultiLineTextLayoutField2.
	/// </summary>
	public class MultiLineTextLayoutField2 : TextNodeLayoutField
	{
		public int Height;

		public MultiLineTextLayoutField2(int x, int y, int width, int height, string caption, Font captionFont, string text, 
			string textproperty, Font textFont) : base(x, y, caption, captionFont, text, textproperty, textFont)
		{
			Width = width;
			Height = height;
		}

		protected override int GetHeight(Graphics g, Font f, string text, int width)
		{
			// The caption and the text both use this fixed height, whatever their content. Text
			// beyond it is cut by LineLimit.
			return Height;
		}
	}


	/// <summary>
	/// Summary description for TextNodeColumnLayoutField.
	/// </summary>
	public class TextNodeColumnLayoutField : TextNodeLayoutField
	{
		#region Globals
		/// <summary>
		/// -1 until the constructor sets it.
		/// </summary>
		public int ColumnIndex		= -1;
		#endregion

		#region Constructors
		/// <summary>
		/// Field maintenance constructor.
		/// </summary>
		public TextNodeColumnLayoutField(int columnIndex, int y, string caption, Font captionFont, Font textFont) : base(0, y, caption, captionFont, null, null, textFont)
		{
			ColumnIndex				= columnIndex;
		}
		#endregion
		#region Overridden Methods and Properties
		//===============================================
		// Overrides
		//===============================================
		public override int Render(Graphics g, TreeListNode node, Rectangle rect, TreeListView parent, I3ImageList layoutImageList, int delta)
		{
			// Fix up our x
			int x					= 0;
			// X is the sum of the widths of the earlier columns. For example, widths 90 and 120
			// with ColumnIndex 2 give 210. An index past Count adds the 90-pixel width of a
			// default header instead of throwing.
			for (int i=0; i<ColumnIndex; i++)
				x					+= parent.Columns[i].Width;

			// Location.X is relative to rect. For columns after the first, the rect's own offset
			// is taken out, and column 0 starts at rect's left edge.
			if (ColumnIndex > 0)
				x -= rect.X;

			Location.X				= x;
			// The binding is read again on every render, so a change to the column's
			// DataPropertyName takes effect on the next paint.
			TextBindingPropertyName	= parent.Columns[ColumnIndex].DataPropertyName;

			base.Render(g, node, rect, parent, layoutImageList, delta);

			return 0;
		}
		#endregion
	}

	/// <summary>
	/// Summary description for LineNodeLayoutField.
	/// </summary>
	public class LineNodeLayoutField : TreeNodeLayoutField
	{
		#region Constructors
		/// <summary>
		/// The default color is read from the theme once, at construction.
		/// </summary>
		public LineNodeLayoutField(int sx, int sy, int ex, int ey, float lineWidth) : this(sx, sy, ex, ey, lineWidth, ThemeManager.Get().GetThemeColor(ThemeColor.ControlTextForeground))
		{
		}

		public LineNodeLayoutField(int sx, int sy, int ex, int ey, float lineWidth, Color lineColor)
		{
			Start.X				= sx;
			Start.Y				= sy;
			End.X				= ex;
			End.Y				= ey;
			mLineWidth			= lineWidth;
			mLineColor			= lineColor;

			// To draw thick lines
			mLinePen			= new Pen(mLineColor, mLineWidth);
		}
		#endregion
		#region Globals
		public Point Start;
		public Point End;
		
		private float mLineWidth;
		public float LineWidth
		{ 
			get { return mLineWidth; }
			set
			{
				// The pen is rebuilt only when the width actually changes.
				if (mLineWidth != value)
				{
					mLineWidth	= value;
					mLinePen.Dispose();
					mLinePen	= new Pen(mLineColor, mLineWidth);
				}
			}
		}

		private Color mLineColor;
		private Pen mLinePen				= null;
		#endregion
		#region Overridden Methods and Properties
		//===============================================
		// Overrides
		//===============================================
		public override int Render(Graphics g, TreeListNode node, Rectangle rect, TreeListView parent, I3ImageList layoutImageList, int delta)
		{
			int sy					= Start.Y + delta;
			int ey					= End.Y	+ delta;
			Point origin			= new Point(Start.X + rect.X, sy + rect.Y);
			int forwardXDistance	= End.X	+ rect.X;
			// When End.X is 0 or less, the end point is measured from the right edge. For example,
			// with rect X 10, width 300 and End.X -20, the end is at 290.
			int reverseXDistance	= rect.X + rect.Width + End.X;

			Point endpoint			= new Point(End.X > 0 ? forwardXDistance : reverseXDistance, ey + rect.Y);
			
			g.DrawLine(mLinePen, origin, endpoint);
			
			return 0;
		}

		public override int GetHeight(Graphics g, TreeListView parent, TreeListNode node, int width)
		{
			// The line width is truncated, so 1.5 gives a height of 1.
			return (int)mLineWidth;
		}

		public override int GetY(Graphics g, TreeListView parent, TreeListNode node)
		{
			return Start.Y;
		}
		#endregion
	}

	/// <summary>
	/// Summary description for ImageNodeLayoutField.
	/// </summary>
	public class ImageNodeLayoutField : TreeNodeLayoutField
	{

		#region Globals
		/// <summary>
		/// Location the Image should be drawn at, relative to the upper-left corner of the parent view.
		/// </summary>
		public Point Location;
		/// <summary>
		/// Pointer to the image to be drawn, or null to grab it from a binding or an ImageList.  This takes precedence over
		/// images in ImageLists and binding properties, so leave null if you wish to use them.
		/// </summary>
		public Image Image;
		/// <summary>
		/// Image index into the layoutImageList if an image is not specified along with the image itself.
		/// </summary>
		public int ImageIndex;
		/// <summary>
		/// Tells us how much of the image should be drawn if clipping occurs.  If less than one, draw all.
		/// </summary>
		public Size Size;
		/// <summary>
		/// Binding property name for the index into the layoutImageList, used instead of ImageIndex if Image isn't provided
		/// </summary>
		public string ImageIndexBindingPropertyName;


		public int RenderY;
		#endregion

		#region Constructor
		/// <summary>
		/// Constructor for ImageNodeLayoutField
		/// </summary>
		public ImageNodeLayoutField(int x, int y, Image image, int imageIndex, string imageIndexProperty, int width, int height)
		{
			Location.X						= x;
			Location.Y						= y;

			// Keep track of the y value here - it gets dynamically changed in height change cases
			RenderY							= y;

			Image							= image;
			ImageIndex						= imageIndex;
			ImageIndexBindingPropertyName	= imageIndexProperty;

			Size.Width						= width;
			Size.Height						= height;
		}
		#endregion

		#region Overridden Methods from TreeNodeLayoutField
		//===============================================
		// Overrides
		//===============================================
		/// <summary>
		/// Method to return the height of the image for this field (equal to the Height passed in the constructor)
		/// if GetY doesn't match the Location.Y passed in the constructor, it's due to justify bottom being specified
		/// for the field via the Location property
		/// </summary>
		/// <param name="g">Graphics context pointer - used for measuring the height</param>
		/// <param name="parent">Reference to the parent TreeView</param>
		/// <param name="node">The node being rendered.</param>
		/// <param name="width">The width the container is trying to maintain.</param>
		public override int GetHeight(Graphics g, TreeListView parent, TreeListNode node, int width)
		{
			return Size.Height;
		}

		/// <summary>
		/// Method to return the Y value that the image should be drawn at - generally important if this field 
		/// justifies the image.
		/// </summary>
		public override int GetY(Graphics g, TreeListView parent, TreeListNode node)
		{
			return Location.Y;
		}

		/// <summary>
		/// Helper method to allow quicker rendering during layout calculations
		/// </summary>
		protected int RenderInternal(Graphics g, TreeListNode node, Rectangle rect, TreeListView parent, I3ImageList layoutImageList, int delta, bool addToActive)
		{
			// Update our render y
			RenderY							= Location.Y + delta;

			System.Drawing.Image image		= null;
			// First priority is an explicitly-set image
			if (Image != null)
			{
				image						= Image;
			}
			else if (layoutImageList != null)
			{
				// This part checks to see if we're using a binding to get an image index
				int index					= -1;
				// A non-empty binding name takes precedence over ImageIndex.
				if (ImageIndexBindingPropertyName != null && ImageIndexBindingPropertyName != "")
				{
					object value			= parent.bindingManager.GetMemberValue(node.Tag, ImageIndexBindingPropertyName);
					// The bound value is unboxed straight to int. A value of any other type, such
					// as long, throws InvalidCastException.
					index					= (value != null)?(int)value:-1;
				}
				else
				{
					//we don't have a binding, so we use the default ImageIndex
					index					= ImageIndex;
				}

				//if we have an index into the layoutImageList, get the image
				if (index > -1)
					image					= layoutImageList[index];
			}

			// Abort if we didn't find an image to draw.
			if (image != null)
			{
				// Draw and bucket the image's rectangle
				Rectangle imageRect;
				// The image is scaled only when both sizes are positive. Otherwise it is drawn at
				// its own size.
				if (Size.Height > 0 && Size.Width > 0)
				{
					imageRect				= new Rectangle(rect.X + Location.X, rect.Y + RenderY, Size.Width, Size.Height);
					g.DrawImage(image, rect.X + Location.X, rect.Y + RenderY, Size.Width, Size.Height);
				}
				else
				{
					imageRect				= new Rectangle(rect.X + Location.X, rect.Y + RenderY, image.Width, image.Height);
					g.DrawImage(image, rect.X + Location.X, rect.Y + RenderY);
				}

				// Save a rect for this field
				if (addToActive)
					parent.activeRects.Add(imageRect, this);
			}

			// Images never grow the node, so this is always 0.
			return 0;
		}
			
		/// <summary>
		/// Method to draw the image
		/// </summary>
		/// <param name="g">Graphics context to draw on.</param>
		/// <param name="node">The node being rendered</param>
		/// <param name="rect">The overall rectangle this field inhabites.</param>
		/// <param name="parent">Reference to the parent view</param>
		/// <param name="layoutImageList">Reference to the Layout View's ImageList</param>
		/// <param name="delta">Tells us if the node was clipped at the top by the scrolloffset.</param>
		public override int Render(Graphics g, TreeListNode node, Rectangle rect, TreeListView parent,	I3ImageList layoutImageList, int delta)
		{
			// This draws without adding to parent.activeRects. InfoLayoutField passes true.
			return RenderInternal(g, node, rect, parent, layoutImageList, delta, false);
		}

		#endregion

	}

	/// <summary>
	/// Summary description for LinkNodeLayoutField.
	/// </summary>
	public class LinkNodeLayoutField : TextNodeLayoutField
	{
		/// <summary>
		/// The link text is passed as the caption. The binding name "" is not null, so GetText goes
		/// to the binding manager, gets null back, and only the caption is drawn.
		/// </summary>
		public LinkNodeLayoutField(int x, int y, int width, string text, Font textFont, Brush textBrush) : base(x, y, width, text, textFont, "", "", null, textBrush)
		{
		}

		public LinkNodeLayoutField(int x, int y, int width, string text, Font textFont, Brush textBrush, TreeListNotificationDelegate clicked) : this(x, y, width, text, textFont, textBrush)
		{
			// A null handler is skipped, which leaves a link with no Clicked subscriber.
			if (clicked != null)
				Clicked += clicked;
		}

		public override int Render(Graphics g, TreeListNode node, Rectangle rect, TreeListView parent, I3ImageList layoutImageList, int delta)
		{
			// Update our render y
			RenderY = Location.Y + delta;

			// addToActive is true here, so the caption's rectangle is added to parent.activeRects.
			RenderInternal(g, node, rect, parent, layoutImageList, true);
			return 0;
		}
	}


	/// <summary>
	/// Summary description for DynamicVisibilityImageNodeLayoutField.
	/// </summary>
	public class DynamicVisibilityImageNodeLayoutField : ImageNodeLayoutField
	{
		#region Globals
		TreeListIsVisibleDelegate mIsVisibleDelegate;
		#endregion

		#region Constructor
		/// <summary>
		/// Constructor for DynamicVisibilityImageNodeLayoutField
		/// </summary>
		public DynamicVisibilityImageNodeLayoutField(	int x, int y, Image image, int imageIndex, 
														string imageIndexProperty, int width, int height, 
														TreeListIsVisibleDelegate isVisible)
														: base(x, y, image, imageIndex, imageIndexProperty, width, height)
		{
			mIsVisibleDelegate = isVisible;
		}
		#endregion

		#region Overridden Methods from TreeNodeLayoutField
		//===============================================
		// Overrides
		//===============================================
		/// <summary>
		/// Method to draw the field if the field is visible given our own logic.
		/// </summary>
		public override int Render(Graphics g, TreeListNode node, Rectangle rect, TreeListView parent, I3ImageList layoutImageList, int delta)
		{
			bool isVisible = true;
			if (mIsVisibleDelegate != null)
				isVisible = (bool)mIsVisibleDelegate.DynamicInvoke(new object[] {this,node});

			if (isVisible)
			{
				base.Render(g, node, rect, parent, layoutImageList, delta);
			}
			return 0;
		}

		#endregion
	}

	/// <summary>
	/// Summary description for InfoLayoutField.
	/// </summary>
	public class InfoLayoutField : ImageNodeLayoutField
	{
		public string InfoMessage;

		public InfoLayoutField(int x, int y, Image image, int imageIndex, 
								string imageIndexProperty, int width, int height, string infoMessage)
								: base(x, y, image, imageIndex, imageIndexProperty, width, height)
		{
			// Only stored here. Rendering does not read it.
			InfoMessage = infoMessage;
		}

		public override int Render(Graphics g, TreeListNode node, Rectangle rect, TreeListView parent, I3ImageList layoutImageList, int delta)
		{
			return RenderInternal (g, node, rect, parent, layoutImageList, delta, true);
		}
	}

	public class DynamicVisibilityInfoLayoutField : InfoLayoutField
	{
		#region Globals
		TreeListIsVisibleDelegate mIsVisibleDelegate;
		#endregion

		#region Constructor
		/// <summary>
		/// Constructor for DynamicVisibilityInfoLayoutField
		/// </summary>
		public DynamicVisibilityInfoLayoutField(int x, int y, Image image, int imageIndex, 
												string imageIndexProperty, int width, int height, 
												string infoMessage, TreeListIsVisibleDelegate isVisible)
												: base(x, y, image, imageIndex, imageIndexProperty, width, height, infoMessage)
		{
			mIsVisibleDelegate = isVisible;
		}
		#endregion

		#region Overridden Methods from TreeNodeLayoutField
		//===============================================
		// Overrides
		//===============================================
		/// <summary>
		/// Method to draw the field if the field is visible given our own logic.
		/// </summary>
		public override int Render(Graphics g, TreeListNode node, Rectangle rect, TreeListView parent, I3ImageList layoutImageList, int delta)
		{
			bool isVisible = true;
			if (mIsVisibleDelegate != null)
				isVisible = (bool)mIsVisibleDelegate.DynamicInvoke(new object[] {this,node});

			if (isVisible)
			{
				// The base Render returns 0 in every case, so the result matches the other
				// visibility fields.
				return base.Render(g, node, rect, parent, layoutImageList, delta);
			}
			return 0;
		}

		#endregion
	}

	/// <summary>
	/// Summary description for DynamicVisibilityLinkNodeLayoutField.
	/// </summary>
	public class DynamicVisibilityLinkNodeLayoutField : LinkNodeLayoutField
	{
		#region Globals
		TreeListIsVisibleDelegate mIsVisibleDelegate;
		#endregion

		#region Constructor
		/// <summary>
		/// Constructor for DynamicVisibilityLinkNodeLayoutField
		/// </summary>
		public DynamicVisibilityLinkNodeLayoutField(int x, int y, int width, string text, Font textFont, 
													Brush textBrush, TreeListNotificationDelegate clicked, 
													TreeListIsVisibleDelegate isVisible)
										: base(x, y, width, text, textFont, textBrush, clicked)
		{
			mIsVisibleDelegate = isVisible;
		}
		#endregion

		#region Overridden Methods from TreeNodeLayoutField
		//===============================================
		// Overrides
		//===============================================
		/// <summary>
		/// Method to draw the field if the field is visible given our own logic.
		/// </summary>
		public override int Render(Graphics g, TreeListNode node, Rectangle rect, TreeListView parent, I3ImageList layoutImageList, int delta)
		{
			bool isVisible = true;
			if (mIsVisibleDelegate != null)
				isVisible = (bool)mIsVisibleDelegate.DynamicInvoke(new object[] {this,node});

			if (isVisible)
			{
				base.Render(g, node, rect, parent, layoutImageList, delta);
			}
			return 0;
		}
		#endregion
	}
	#region delegates & enums
	/// <summary>
	/// Delegate to decide whether a field is visible for the given node.
	/// </summary>
	public delegate bool TreeListIsVisibleDelegate(TreeNodeLayoutField field, TreeListNode node);
	public delegate void TreeListNotificationDelegate(TreeNodeLayoutField field, TreeListNode node);

	#endregion
}
