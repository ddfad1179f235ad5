/*
 * Supplies the drawing theme for the I3 controls: a fixed color table, one border-width metric,
 * layout rectangles for window parts, and routines that paint rounded borders and backgrounds with
 * GDI+. I3Theme builds its pens and brushes once in the constructor from its own color and metric
 * lookups. Its draw routines reuse those shared objects, locking each pen or brush while drawing
 * with it, so they must outlive all drawing and are released in Dispose. I3ThemeWhite replaces
 * part of the color table and inherits the rest, ThemeManager hands out one stored theme, and
 * RoundedRectangle and RoundedRectangle2 build the GraphicsPath outlines that the draw routines
 * stroke or fill.
 */
using System;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;

namespace Codice.I3
{
	/// <summary>
	/// Default dark theme: white text on black backgrounds, with orange button and marker borders.
	/// </summary>
	public class I3Theme : BaseTheme
	{
		/// <summary>
		/// Horizontal gradient from the marker color to transparent across DefaultMarkerBorderWidth
		/// pixels; mMarkerBorderPen strokes with this brush, so the two are created and disposed
		/// together.
		/// </summary>
		protected Brush mMarkerBorderBrush;
		/// <summary>
		/// Fills the whole control rectangle behind the rounded body in FillControlBackground.
		/// </summary>
		protected Brush mBlackBoardBrackgroundBrush;
		/// <summary>
		/// Fills the rounded body inside the border in FillControlBackground.
		/// </summary>
		protected Brush mBack0Brush;
		protected Pen mBorderPen;
		protected Pen mMarkerBorderPen;
		protected Pen mButtonBorderPen;
		/// <summary>
		/// Dotted pen whose color is overwritten on each DrawButtonInnerBorder call, so it keeps no
		/// fixed color between calls.
		/// </summary>
		protected Pen mButtonInnerBorderPen;
		/// <summary>
		/// Half a pixel wider than the other border pens, so a default button's border is heavier.
		/// </summary>
		protected Pen mButtonDefaultedBorderPen;
		protected Pen mButtonDisabledBorderPen;
		/// <summary>
		/// Indexed by I3Glyph values and sized by I3Glyph.TOTAL, so every glyph used as an index
		/// must be below TOTAL; slots InitGlyphs leaves unset stay null.
		/// </summary>
		protected Image[] mGlyphs = new Image[(int)I3Glyph.TOTAL];

		/// <summary>
		/// Corner radii in pixels: buttons use 4 for the outer border and 3 for the inner dotted
		/// outline, and plain controls use 3.
		/// </summary>
		protected const int ButtonRoundInnerRadius = 3;
		protected const int ButtonRoundRadius = 4;
		protected const int ControlRoundRadius = 3;
		/// <summary>
		/// Size of one caption button cell; GetComponentBounds lays the buttons out from the right
		/// edge in 22-pixel steps.
		/// </summary>
		protected Size CaptionButtonSize = new Size(22, 22);
		/// <summary>
		/// Width of the marker gradient, and also the fixed right end of the outline in
		/// DrawMarkerBorder.
		/// </summary>
		protected const int DefaultMarkerBorderWidth = 250;
		protected const int StatusBarHeight = 40;
		protected const int CaptionBarHeight = 22;

		/// <summary>
		/// GetThemeMetric and GetThemeColor are virtual and are called here, so a subclass such as
		/// I3ThemeWhite gets pens and brushes in its own colors from this constructor. With the
		/// metric at 2, the border pens are 2 pixels wide and the default-button pen is 2.5.
		/// </summary>
		public I3Theme() : base()
		{
			float borderWidth = GetThemeMetric( I3Metric.ControlBorderWidth );

			mBorderPen = new Pen( GetThemeColor( ThemeColor.ControlBorder ), borderWidth );

			// A 250 by 1 rectangle at angle 0 gives a left-to-right fade; at angle 0 the color
			// changes only along x, so the height of 1 has no effect.
			mMarkerBorderBrush = new LinearGradientBrush( new Rectangle(
				0,0, DefaultMarkerBorderWidth, 1 ),
				GetThemeColor( ThemeColor.MarkerBorder ), 
				System.Drawing.Color.Transparent,
				0f ); 
			                               
			mMarkerBorderPen = new Pen(
				mMarkerBorderBrush, borderWidth );

			mButtonBorderPen = new Pen( GetThemeColor( ThemeColor.ButtonBorder ), borderWidth );
			mButtonDefaultedBorderPen = new Pen( GetThemeColor( ThemeColor.ButtonDefaultBorder ), borderWidth + 0.5f );
			mButtonInnerBorderPen = new Pen( System.Drawing.Color.White, 1.0f );
			mButtonInnerBorderPen.DashStyle = DashStyle.Dot;

			mButtonDisabledBorderPen = new Pen(
				GetThemeColor( ThemeColor.ButtonDisabledBorder), borderWidth );
			
			mBlackBoardBrackgroundBrush = this.CreateThemeBrush( ThemeColor.BlackBoardBackground );
			mBack0Brush = this.CreateThemeBrush( ThemeColor.Back0 );

			// InitGlyphs is virtual, so a subclass can load its own images.
			InitGlyphs();
		}
		/// <summary>
		/// Releases the pens and brushes made in the constructor; the draw routines use these
		/// objects, so drawing must not happen after this call.
		/// </summary>
		public override void Dispose()
		{
			I3Control.TryDisposeObject( mBorderPen );
			I3Control.TryDisposeObject( mMarkerBorderBrush );
			I3Control.TryDisposeObject( mMarkerBorderPen );
			I3Control.TryDisposeObject( mButtonBorderPen );
			I3Control.TryDisposeObject( mButtonInnerBorderPen );
			I3Control.TryDisposeObject( mButtonDefaultedBorderPen );
			I3Control.TryDisposeObject( mButtonDisabledBorderPen );
			I3Control.TryDisposeObject( mBlackBoardBrackgroundBrush );
			I3Control.TryDisposeObject( mBack0Brush );
		}

		/// <summary>
		/// Maps each semantic color to a fixed value; a ThemeColor with no case falls to the
		/// default and comes back red.
		/// </summary>
		public override Color GetThemeColor( ThemeColor color )
		{
			switch (color)
			{
				case ThemeColor.TextForeground:
					return Color.White;
				case ThemeColor.InvertedTextForeground:
					return Color.Black;
				case ThemeColor.TextForegroundDisabled:
					return Color.Gray;
				case ThemeColor.Back0:
					return Color.Black;
				case ThemeColor.Back1:
					return Color.Gray;
				case ThemeColor.Back2:
					return Color.LightGray;
				case ThemeColor.Back3:
					return Color.White;
				case ThemeColor.ControlBorder:
					return Color.LightGray;
				case ThemeColor.CaptionActiveText:
					return Color.Black;
				case ThemeColor.CaptionInactiveText:
					return Color.White;
				case ThemeColor.CaptionActiveBackground:
					return Color.FromArgb( 190, 190, 190 );
				case ThemeColor.CaptionInactiveBackground:
					return Color.FromArgb( 100, 100, 100 );
				case ThemeColor.ButtonHighligth:
					return Color.FromArgb( 120, 120, 120 );
				case ThemeColor.MenuForeColor:
					return Color.Black;
				case ThemeColor.MenuClickedColor:
					return Color.LightGray;
				case ThemeColor.ButtonBorder:
					return Color.DarkOrange;
				case ThemeColor.ButtonDefaultBorder:
					return Color.Orange;
				case ThemeColor.ButtonBackground:
					return Color.Black;
				case ThemeColor.ButtonActiveBackground:
					return Color.FromArgb( 100, 100, 100 );
				case ThemeColor.ButtonClickedBackground:
					return Color.FromArgb( 130, 130, 130 );
				case ThemeColor.ButtonPushedBackground:
					return Color.FromArgb( 160, 160, 160 );
				case ThemeColor.MarkerBorder:
					return Color.Orange;
				case ThemeColor.TextInputBackground:
					return Color.LightGray;
				case ThemeColor.TextInputForeground:
					return Color.Black;
				case ThemeColor.BlackBoardBackground:
					return Color.FromArgb( 100, 100, 100 );
				case ThemeColor.ButtonDisabledBorder:
					return Color.Gray;
				case ThemeColor.TabHovered:
					return Color.LightGray;
				case ThemeColor.TabSelected:
					return Color.FromArgb(255, 177, 37);
				case ThemeColor.TabPressed:
					return Color.FromArgb(255, 230, 95);
				case ThemeColor.MainBack1:
					return Color.FromArgb(63, 63, 63);
				case ThemeColor.MainBack2:
					return Color.FromArgb(80, 80, 80);
				case ThemeColor.BackSoft:
					return Color.FromArgb(230, 230, 230);
				case ThemeColor.ControlTextForeground:
					return Color.FromArgb(50, 50, 50);
				case ThemeColor.TreeBackground:
					return Color.FromArgb(247, 247, 247);
				case ThemeColor.TreeSelected:
					return Color.FromArgb(205, 205, 205);
				case ThemeColor.TreeSelectedUnfocused:
					return Color.FromArgb(225, 225, 225);
				case ThemeColor.TreeFocused:
					return Color.FromArgb(155, 155, 155);
				case ThemeColor.TreeSelectedColumn:
					return Color.FromArgb(240, 240, 240);
				case ThemeColor.TreeHeaderBackground:
					return Color.FromArgb(230, 230, 230);
				case ThemeColor.TreeSingleBorder:
					return Color.FromArgb(130, 130, 130);
				case ThemeColor.FormBody:
					return Color.WhiteSmoke;
				case ThemeColor.Transparent:
					return Color.Transparent;
				default:
					return Color.Red;
			}	
		}

		/// <summary>
		/// Passes the mapped color to CreateBrush; the constructor keeps two such brushes and
		/// releases them in Dispose.
		/// </summary>
		public override Brush CreateThemeBrush( ThemeColor color )
		{
			return CreateBrush( GetThemeColor( color ) );
		}

		/// <summary>
		/// Places window parts inside a control of size cbounds, measuring from the inset p, which
		/// is the border width plus 2 (4 with the current metric). For a 300 by 200 control:
		/// caption (4,4,292,22); status bar (2,158,292,40); close, maximize and attach buttons at x
		/// 274, 252 and 230, each at y 5 and 21 by 21, one pixel smaller than the cell; resize
		/// strip (0,196,300,4). Only Width and Height of cbounds are read, so results are in the
		/// control's own coordinates.
		/// </summary>
		public override Rectangle GetComponentBounds( I3Component component, Rectangle cbounds )
		{
			int borderWidth = GetThemeMetric( I3Metric.ControlBorderWidth );
			int p = borderWidth + 2;
		
			switch (component)
			{
				case I3Component.WindowCaption:
					return new Rectangle( p, p, cbounds.Width - 2 * p, CaptionBarHeight);
				case I3Component.WindowStatusBar:
					return new Rectangle( borderWidth, cbounds.Height - StatusBarHeight - borderWidth, cbounds.Width - 2 * p, StatusBarHeight );
				case I3Component.AttachButton:
					return new Rectangle( cbounds.Width - 3 * CaptionButtonSize.Width - p, p + 1, CaptionButtonSize.Width - 1, CaptionButtonSize.Height - 1);
				case I3Component.MaximizeButton:
					return new Rectangle( cbounds.Width - 2 * CaptionButtonSize.Width - p, p + 1, CaptionButtonSize.Width - 1, CaptionButtonSize.Height - 1);
				case I3Component.ResizeButton:
					return new Rectangle( 0, cbounds.Height - p, cbounds.Width, p);
				case I3Component.CloseButton:
					return new Rectangle( cbounds.Width - CaptionButtonSize.Width - p, p + 1, CaptionButtonSize.Width - 1, CaptionButtonSize.Height - 1);
			}
			// Any other component gets an empty rectangle, which contains no point.
			return new Rectangle(0, 0, 0, 0);
		}
		/// <summary>
		/// The ResourceManager looks up resources by the runtime type, so a subclass reads its own
		/// resource set rather than I3Theme's. A missing name gives null in that slot; an entry
		/// that is not an Image makes the cast throw.
		/// </summary>
		protected virtual void InitGlyphs()
		{
			ResourceManager resources = new ResourceManager(this.GetType());
			mGlyphs[(int)I3Glyph.ButtonAttach] = (Image)resources.GetObject("AttachButtonImage");
			mGlyphs[(int)I3Glyph.ButtonUnattach] = (Image)resources.GetObject("DettachButtonImage");
			mGlyphs[(int)I3Glyph.ButtonMaximize] = (Image)resources.GetObject("MaximizeButtonImage");
			mGlyphs[(int)I3Glyph.ButtonAttach] = (Image)resources.GetObject("AttachButtonImage");
			mGlyphs[(int)I3Glyph.ButtonAttach] = (Image)resources.GetObject("AttachButtonImage");
			mGlyphs[(int)I3Glyph.ButtonUnattach] = (Image)resources.GetObject("DettachButtonImage");
			mGlyphs[(int)I3Glyph.ButtonClose] = (Image)resources.GetObject("CloseButtonImage");
		}
		/// <summary>
		/// Plain array lookup: null for a glyph that was never loaded, and an exception for a value
		/// outside 0 to TOTAL - 1.
		/// </summary>
		public override Image GetGlyph( I3Glyph glyph )
		{
			return mGlyphs[(int)glyph];
		}
		/// <summary>
		/// Shrinks the rectangle by the border width on each side, so a 2-pixel pen centred on the
		/// result stays inside the target; (0,0,100,30) becomes (2,2,96,26).
		/// </summary>
		protected virtual Rectangle GetInnerRectangle( Rectangle target )
		{
			int borderWidth = GetThemeMetric( I3Metric.ControlBorderWidth );
			return Rectangle.Inflate( target, -borderWidth, -borderWidth );
		}
		/// <summary>
		/// Insets 3 pixels further than GetInnerRectangle, for an outline drawn inside a button's
		/// border; (0,0,100,30) becomes (5,5,90,20).
		/// </summary>
		public virtual Rectangle GetDottedInnerRectangle( Rectangle target )
		{
			int borderWidth = GetThemeMetric( I3Metric.ControlBorderWidth );
			return Rectangle.Inflate( target, -borderWidth -3, -borderWidth -3 );
		}
		protected GraphicsPath GetRoundedRectangle( Rectangle target, int curveRadius )
		{
			return RoundedRectangle.Create( target, curveRadius, RoundedRectangle.RectangleCorners.All );
		}
		/// <summary>
		/// The path is built for each call and disposed here, while the pen is shared; the lock
		/// stops another thread from drawing with the same pen at the same moment.
		/// </summary>
		public override void DrawControlBorder( Graphics g, Rectangle target )
		{
			Rectangle border = GetInnerRectangle( target );
			GraphicsPath gp = GetRoundedRectangle( border, ControlRoundRadius );
			lock (mBorderPen) g.DrawPath( mBorderPen, gp );
			gp.Dispose();
		}
		/// <summary>
		/// Strokes a six-point outline: from x 249 along the top to the left edge, down the left
		/// side with both corners cut by one pixel, and along the bottom back to x 249. DrawPolygon
		/// closes it with a vertical segment at x 249. The right end is fixed at
		/// DefaultMarkerBorderWidth - 1 whatever the target's size, and the gradient pen fades the
		/// lines to transparent toward that end.
		/// </summary>
		public override void DrawMarkerBorder( Graphics g, Rectangle target )
		{
			Rectangle border = GetInnerRectangle( target );
			
			Point[] points = new Point[6] {
				new Point( DefaultMarkerBorderWidth - 1, border.Y ),
				new Point( border.X + 1, border.Y ),
				new Point( border.X, border.Y + 1),
				new Point( border.X, border.Bottom - 2),
				new Point( border.X + 1, border.Bottom),
				new Point( DefaultMarkerBorderWidth - 1, border.Bottom) };

			lock (mMarkerBorderPen) g.DrawPolygon( mMarkerBorderPen, points );
		}
		
		/// <summary>
		/// Chooses the pen in two steps: default or normal first, then the disabled pen replaces
		/// either one, so a disabled default button gets the disabled border.
		/// </summary>
		public override void DrawButtonBorder( Graphics g, Rectangle target, bool enabled,
			bool isDefaultButton )
		{
			Rectangle r = GetInnerRectangle( target );
			GraphicsPath gp = GetRoundedRectangle( r, ButtonRoundRadius );

			Pen penButton = isDefaultButton ? mButtonDefaultedBorderPen : mButtonBorderPen;
			penButton = enabled ? penButton : mButtonDisabledBorderPen;

			lock (penButton) g.DrawPath( penButton, gp );
			gp.Dispose();
		}

		/// <summary>
		/// drawInsideButton selects the deeper inset, 3 pixels inside the border; otherwise the
		/// outline lies on the border itself. The pen's color comes from GetContrastColor of the
		/// button background.
		/// </summary>
		public override void DrawButtonInnerBorder( Graphics g, 
			Rectangle target, 
			Color buttonBackColor,
			bool drawInsideButton )
		{
			Rectangle r = Rectangle.Empty;
			if ( drawInsideButton )
			{			
				r = GetDottedInnerRectangle( target );
			}
			else
			{
				r = GetInnerRectangle( target );
			}

			GraphicsPath gp = GetRoundedRectangle( r, ButtonRoundInnerRadius );	

			// The color is set and the path drawn under one lock, so another caller cannot change
			// the shared pen's color between the two steps.
			Color c = I3Control.GetContrastColor( buttonBackColor );

			lock ( mButtonInnerBorderPen )
			{
				mButtonInnerBorderPen.Color = c;
				g.DrawPath( mButtonInnerBorderPen, gp ); 
			}
			gp.Dispose();	
		}

		/// <summary>
		/// Paints in two layers: first the full rectangle in the BlackBoardBackground color, which
		/// stays visible at the corners outside the rounded body, then the rounded body, inset by
		/// the border width, in Back0.
		/// </summary>
		public override void FillControlBackground( Graphics g, Rectangle r )
		{
			lock ( mBlackBoardBrackgroundBrush ) g.FillRectangle( mBlackBoardBrackgroundBrush, r );
			Rectangle border = GetInnerRectangle( r );
			GraphicsPath gp = GetRoundedRectangle( border, ControlRoundRadius );
			lock ( mBack0Brush ) g.FillPath( mBack0Brush, gp );
			gp.Dispose();
		}

		/// <summary>
		/// Uses the caller's brush without a lock, since that brush is not one of the theme's
		/// shared objects.
		/// </summary>
		public override void FillButtonBackground( Graphics g, Rectangle r, Brush backBrush )
		{
			Rectangle border = GetInnerRectangle( r );
			GraphicsPath gp = GetRoundedRectangle( border, ButtonRoundRadius );
			g.FillPath( backBrush, gp );
			gp.Dispose();
		}
		/// <summary>
		/// Callers apply this to a Graphics before drawing: ClearType text, plus anti-aliasing for
		/// the curved paths.
		/// </summary>
		public override void SetupGraphics( Graphics g )
		{
			g.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
			g.SmoothingMode = SmoothingMode.AntiAlias;
		}
		/// <summary>
		/// Only ControlBorderWidth is defined, and the constructor, GetComponentBounds and the
		/// inset methods all read its value of 2; any other metric returns -1.
		/// </summary>
		public override int GetThemeMetric( I3Metric target )
		{
			switch (target)
			{
				case I3Metric.ControlBorderWidth:
					return 2;
				default:
					return -1;
			}
		}
		/// <summary>
		/// Builds the region from the rounded outline of the full rectangle, not the inset one; the
		/// path is disposed once the Region exists, and the caller owns the returned Region.
		/// </summary>
		public override Region GetControlRegion( Rectangle controlRectangle )
		{
			GraphicsPath p = GetRoundedRectangle( controlRectangle, ControlRoundRadius );
			Region region = new Region( p );
			p.Dispose();
			return region;
		}
	}

	/// <summary>
	/// Light variant: overrides part of the color table, and the pens and brushes built by
	/// I3Theme's constructor pick up these colors through the virtual call.
	/// </summary>
	public class I3ThemeWhite : I3Theme
	{
		public I3ThemeWhite() : base()
		{
		}
		public override Color GetThemeColor( ThemeColor color )
		{
			switch (color)
			{
				case ThemeColor.TextForeground:
					return Color.Black;
				case ThemeColor.TextForegroundDisabled:
					return Color.LightGray;
				case ThemeColor.Back0:
					return Color.White;
				case ThemeColor.Back1:
					return Color.Gray;
				case ThemeColor.Back2:
					return Color.LightGray;
				case ThemeColor.ControlBorder:
					return Color.Blue;
				case ThemeColor.CaptionActiveBackground:
					return Color.LightGray;
				case ThemeColor.CaptionInactiveBackground:
					return Color.LightGray;
				case ThemeColor.MenuForeColor:
					return Color.Black;
				case ThemeColor.MenuClickedColor:
					return Color.LightGray;
				case ThemeColor.ButtonBorder:
					return Color.Orange;
				case ThemeColor.ButtonBackground:
					return Color.White;
				case ThemeColor.CaptionActiveText:
					return Color.White;
				case ThemeColor.CaptionInactiveText:
					return Color.Black;
				case ThemeColor.ButtonActiveBackground:
					return Color.FromArgb( 100, 100, 100 );
				case ThemeColor.ButtonClickedBackground:
					return Color.FromArgb( 130, 130, 130 );
				case ThemeColor.MarkerBorder:
					return Color.Orange;
				case ThemeColor.TextInputBackground:
					return Color.White;
				case ThemeColor.TextInputForeground:
					return Color.Black;
				case ThemeColor.BlackBoardBackground:
					return Color.LightGray;
				case ThemeColor.ButtonDisabledBorder:
					return Color.LightGray;
                    // Colors not listed here, such as the tab and tree colors, come from I3Theme's
                    // table.
                    default:
                        return base.GetThemeColor( color );
			}	
		}
	}

	/// <summary>
	/// Get creates an I3Theme when mInstance is null and returns the stored instance after that;
	/// mInstance is protected, so a derived class can store another theme before the first call.
	/// </summary>
	public class ThemeManager
	{
		static protected BaseTheme mInstance = null;
		static public BaseTheme Get()
		{
			if ( mInstance == null )
			{
				mInstance = new I3Theme();
			}
			return mInstance;
		}
	}
	public class RoundedRectangle
	{
		/// <summary>
		/// Builds a trapezoid tab outline. GraphicsPath joins consecutive AddLine calls, so the
		/// zero-length segments act as corner points in the order top-left, top-right,
		/// bottom-right, bottom-left. With x 0, width 100, height 20 and upOffset 10, the top spans
		/// x 10 to 90 at y 0 and the bottom spans 0 to 100 at y 20. The figure is left open: a fill
		/// closes it, but a stroke does not draw the left edge.
		/// </summary>
		public static GraphicsPath CreateChromeTab( int x, int y, int width, int height, int upOffset )
		{
			int raisedX = x + upOffset;
			int raisedRight = x + width;
			int right = raisedRight - upOffset;
			int bottom = y + height;

			GraphicsPath gp = new GraphicsPath();

			gp.AddLine( raisedX, y, raisedX, y );
			gp.AddLine( raisedX, y, raisedX, y );
			gp.AddLine( right, y, right, y );
			gp.AddLine( right, y, right, y );
			gp.AddLine( raisedRight, bottom, raisedRight, bottom );
			gp.AddLine( raisedRight, bottom, raisedRight, bottom );
			gp.AddLine( x, bottom, x, bottom );
			gp.AddLine( x, bottom, x, bottom );

			return gp;
		}
		/// <summary>
		/// Walks clockwise from the top-left. Each corner flagged in corners gets a quarter arc
		/// inside a square of side 2 * radius; an unflagged corner gets two lines meeting at the
		/// square corner. Straight edges join the corners, and the last line ends at (x, y +
		/// radius), where the top-left arc begins, so the outline meets itself. Example:
		/// (2,2,96,26) with radius 3 puts the arcs in 6 by 6 squares, and the top edge runs from x
		/// 5 to 95.
		/// </summary>
		public static GraphicsPath Create( int x, int y, int width, int height, 
			int radius, RectangleCorners corners )
		{
            int right = x + width;
            int bottom = y + height;
            int xRightArc = right - radius;
            int yBottomArc = bottom - radius;
            int xLeftArc = x + radius;
            int yTopArc = y + radius;
            int arcDiameter = radius * 2;
            int xRightArcBounds = right - arcDiameter;
            int yBottomArcBounds = bottom - arcDiameter;

            GraphicsPath gp = new GraphicsPath();

            // Top left arc
            if ( (RectangleCorners.TopLeft & corners) == RectangleCorners.TopLeft )
            {
                // The arc sweeps 180 to 270 degrees for this corner; each later corner starts 90
                // degrees further on.
                gp.AddArc(x, y, arcDiameter, arcDiameter, 180, 90);

            }
            else
            {
                gp.AddLine(x, yTopArc, x, y);
                gp.AddLine(x, y, xLeftArc, y);
            }
            gp.AddLine(xLeftArc, y, xRightArc, y);

            // Top right arc
            if ((RectangleCorners.TopRight & corners) == RectangleCorners.TopRight )
            {
                gp.AddArc(xRightArcBounds, y, arcDiameter, arcDiameter, 270, 90);

            }
            else
            {
                gp.AddLine(xRightArc, y, right, y);
                gp.AddLine(right, y, right, yTopArc);
            }
            gp.AddLine(right, yTopArc, right, yBottomArc);

            // Bottom right arc

            if ((RectangleCorners.BottomRight & corners) == RectangleCorners.BottomRight )
            {
                gp.AddArc(xRightArcBounds, yBottomArcBounds, arcDiameter, arcDiameter, 0, 90);
            }
            else
            {
                gp.AddLine(right, yBottomArc, right, bottom);
                gp.AddLine(right, bottom, xRightArc, bottom);
            }
            gp.AddLine(xRightArc, bottom, xLeftArc, bottom);	

            // Bottom left arc
            if ((RectangleCorners.BottomLeft & corners) == RectangleCorners.BottomLeft )
            {
                gp.AddArc(x, yBottomArcBounds, arcDiameter, arcDiameter, 90, 90);
            }
            else
            {
                gp.AddLine(xLeftArc, bottom, x, bottom);
                gp.AddLine(x, bottom, x, yBottomArc);
            }
            gp.AddLine(x, yBottomArc, x, yTopArc);
            
			return gp;
		}
		public static GraphicsPath Create( Rectangle rect, 
			int radius, RectangleCorners corners )
		{
			return Create( rect.X, rect.Y, rect.Width, rect.Height, radius, corners );
		}
		public static GraphicsPath Create( int x, int y, int width, int height, int radius )
		{
			return Create( x, y, width, height, radius, RectangleCorners.All );
		}
		public static GraphicsPath Create( Rectangle rect, int radius )
		{
			return Create( rect.X, rect.Y, rect.Width, rect.Height, radius );
		}
		/// <summary>
		/// Default radius is 5 pixels; the shorter overloads also default corners to All.
		/// </summary>
		public static GraphicsPath Create( int x, int y, int width, int height )
		{
			return Create( x, y, width, height, 5);
		}
		public static GraphicsPath Create( Rectangle rect )
		{
			return Create( rect.X, rect.Y, rect.Width, rect.Height);
		}
		
		/// <summary>
		/// Bit flags so corners can be combined; TopLeft | BottomRight is 9, and All is 15.
		/// </summary>
		[Flags]
		public enum RectangleCorners
		{
			None = 0,
			TopLeft = 1,
			TopRight = 2,
			BottomLeft = 4,
			BottomRight = 8,
			AllTop = TopLeft | TopRight,
			All = TopLeft | TopRight | BottomLeft | BottomRight

		}

	}
	/// <summary>
	/// Capsule outline whose ends are full semicircles.
	/// </summary>
	public class RoundedRectangle2
	{
		public static GraphicsPath Create( Rectangle r )
		{
			return Create( r.X, r.Y,
				r.Width, r.Height );
		}
		/// <summary>
		/// The radius is half the height. For (0,0,100,20) the top line runs from x 10 to 90, the
		/// right arc sits in (80,0,20,20) and sweeps 180 degrees from the top, the bottom line runs
		/// back to x 10, and the left arc in (0,0,20,20) returns to the start. Integer halving
		/// means an odd height such as 21 gives arcs 20 pixels tall, with the bottom line at y 21.
		/// </summary>
		public static GraphicsPath Create( int x, int y, int width, int height )
		{
			int arc = height / 2;
			int right = x + width;
			int bottom = y + height;

			int xRightArc = right - arc;
			int xLeftArc = x + arc;
			int arc2 = arc * 2;
			int xRightArc2 = right - arc2;
      
			GraphicsPath gp = new GraphicsPath();
			gp.StartFigure();

			gp.AddLine( xLeftArc, y, 
				xRightArc , y );

			gp.AddArc( xRightArc2, y, arc2, arc2, 
				270, 180 );

			gp.AddLine( xRightArc, bottom, 
				xLeftArc, bottom );
	
			gp.AddArc( x, y, arc2, arc2, 
				90, 180 );

			gp.CloseFigure();
		
			return gp;
		}
	}
}
