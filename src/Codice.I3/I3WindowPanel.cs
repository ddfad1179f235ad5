/*
 * Draws a themed panel that acts like a small window inside a form: a caption bar with optional
 * image, text and attach, maximize and close buttons, an optional status bar, and a bottom resize
 * grip. Layout comes from ThemeManager component bounds. OnResize recomputes the caption, button
 * and grip rectangles and rebuilds the caption brushes, and OnPaint draws from those stored
 * values. GetClientRectangle and UpdateDockPadding keep docked child controls inside the area left
 * by the border, caption and status bar. When mAffectParent is set, the maximize and close buttons
 * act on the hosting form or parent; otherwise they act on the panel and raise Maximize or Closed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Codice.I3
{
	public class I3WindowPanel : I3MovableControl
	{
        #region Controls, fonts and brushes

        /// <summary>
        /// Buttons start hidden (see CreateButton) and are shown through the *ButtonVisible
        /// properties; CalculateCaptionTextRectangle narrows the caption text by the width of each
        /// visible one.
        /// </summary>
        protected I3Button mAttachButton;
        protected I3Button mMaxButton;
        protected I3Button mCloseButton;

        protected Font mCaptionFont;

        protected Image mCaptionImage;
        /// <summary>
        /// The two caption brushes are not set in the constructor; UpdateCaptionBrushes creates
        /// them on each OnResize and disposes the previous pair first.
        /// </summary>
        protected Brush mActiveCaptionBrush;
        protected Brush mInactiveCaptionBrush;
        /// <summary>
        /// Font and status brushes are created once in the constructor and released in Dispose.
        /// </summary>
        protected Brush mActiveFontBrush;
        protected Brush mInactiveFontBrush;
        protected Brush mStatusBackBrush;
        #endregion

        #region Properties of this Window

        public virtual System.Drawing.Size MinSize
        {
            get { return mMinSize; }
            set { mMinSize = value; }
        }
        private bool mIsActive = false;
        public virtual bool IsActive
        {
            get
            {
                // True when the panel itself has focus, when focus has entered it (mIsActive, kept
                // by OnEnter and OnLeave), or when a child control reports focus; OnPaint uses it
                // to choose between the active and inactive caption brushes.
                return Focused || mIsActive || I3Control.GetFocusedControl(Controls) != null;
            }
        }

        protected bool mIsAttached = false;
        public bool Attached
        {
            get { return mIsAttached; }
            set 
            { 
                // Attaching brings the panel to the front of its siblings; either value swaps the
                // attach button glyph.
                mIsAttached = value; 
                if (mIsAttached)
                {
                    BringToFront();
                }
                UpdateAttachButton();
            }
        }


        public bool AttachButtonVisible
        {
            get{ return mAttachButton.Visible;}
            // Each of these setters invalidates so the next paint recomputes the caption text
            // width from the visible buttons.
            set { mAttachButton.Visible = value; Invalidate();}
        }
        
		public bool CloseButtonVisible
		{
			get{ return mCloseButton.Visible;}
			set { mCloseButton.Visible = value; Invalidate();}
		}
		
		public bool MaximizeButtonVisible
		{
			get{ return mMaxButton.Visible;}
			set { mMaxButton.Visible = value; Invalidate();}
		}
		
		/// <summary>
		/// Lower bound applied both by OnSizeChanged and by drag resizing.
		/// </summary>
		protected Size mMinSize = new Size(10,10);
		protected bool mResizable = true;

		protected bool mStatusBarVisible = false;
		public bool StatusBarVisible
		{
			get {return mStatusBarVisible;}
			set
			{
				mStatusBarVisible = value;
                // The client area changes, so dock padding is recomputed before repainting and
                // docked children move clear of the status bar.
                UpdateDockPadding();
				Invalidate();
			}
		}

		public bool Resizable
		{
			get{return mResizable;}
			set{mResizable = value;}
		}

		protected String mCaption;

		protected bool mCaptionVisible;
		public bool CaptionVisible
		{
			get {return mCaptionVisible;}
			set 
			{
				mCaptionVisible = value;
				// Hiding the caption also hides the attach button, but showing the caption again
				// leaves it hidden until AttachButtonVisible is set.
				if (!mCaptionVisible)
					mAttachButton.Visible= false;
                UpdateDockPadding();
				Invalidate();
			}
		}
		[Localizable(true)]
		public String Caption
		{
			get{ return mCaption;}
			set { mCaption = value; Invalidate(); }
		}

		[Localizable(true)]
		public Image CaptionImage
		{
			get { return mCaptionImage;}
			set { mCaptionImage = value; Invalidate(); }
		}

		public Font CaptionFont
		{
			get { return mCaptionFont;}
			// Unlike Caption, this setter does not invalidate, so a new font shows only at the
			// next repaint.
			set { mCaptionFont = value; }
		}

		#endregion
		#region Drawing information

		/// <summary>
		/// Grip hit area, set by PlaceWindowButtons; mIsResizing stays true from a mouse-down
		/// inside it until the next mouse-up, and mOriginalSize is the panel size at that
		/// mouse-down.
		/// </summary>
		protected Rectangle mResizeArea;
		protected bool mIsResizing;
		protected Size mOriginalSize;

        protected Rectangle mCaptionBarRectangle;
        protected Rectangle mCaptionImageRectangle;

		#endregion

		#region Events
		public event EventHandler Closed;
		public event EventHandler Maximize;
		protected Control mFocusedControl = null;
		#endregion

		public I3WindowPanel()
		{
			mCaptionFont = Font;
			
			// UserPaint with Opaque and AllPaintingInWmPaint means no separate background erase,
			// so OnPaint fills the whole rectangle itself; DoubleBuffer avoids flicker from that,
			// and ResizeRedraw repaints everything after each resize.
			SetStyle(
				ControlStyles.ContainerControl |
				ControlStyles.UserPaint |
				ControlStyles.Opaque | 
				ControlStyles.ResizeRedraw |
				ControlStyles.AllPaintingInWmPaint |
				ControlStyles.DoubleBuffer,
                true);
            
            // Buttons must exist before anything touches mAttachButton, such as CaptionVisible or
            // UpdateAttachButton; InitClientArea is an empty hook for subclasses to add content.
            InitWindowButtons();
            InitClientArea();
            mActiveFontBrush = ThemeManager.Get().CreateThemeBrush(ThemeColor.CaptionActiveText);
            mInactiveFontBrush = ThemeManager.Get().CreateThemeBrush(ThemeColor.CaptionInactiveText);
            mStatusBackBrush = ThemeManager.Get().CreateThemeBrush(ThemeColor.Back1);
		}

        protected I3Button CreateButton(I3Glyph glyph)
        {
            I3Button button =new I3Button();
            button.BackColor = System.Drawing.Color.Transparent;
            button.ActiveColor = ThemeManager.Get().GetThemeColor(ThemeColor.ButtonHighligth);
            button.ImageAlign = ContentAlignment.MiddleCenter;
            button.Image = ThemeManager.Get().GetGlyph(glyph);
            button.TextAlign = ContentAlignment.MiddleCenter;
            // Hidden by default; each button must be shown through its visibility property.
            button.Visible = false;
            button.ButtonStyle = I3ButtonStyle.Plain;

            return button;
        }
       
        protected virtual void InitWindowButtons()
        {
            mAttachButton = CreateButton(I3Glyph.ButtonAttach);
            mAttachButton.Click += new EventHandler(mAttachButton_Click);

            mCloseButton = CreateButton(I3Glyph.ButtonClose);
            mCloseButton.Click += new EventHandler(mCloseButton_Click);

            mMaxButton = CreateButton(I3Glyph.ButtonMaximize);
            mMaxButton.Click += new EventHandler(mMaxButton_Click);

            // Positions are computed once here and again by OnResize on every size change.
            PlaceWindowButtons();

            Controls.Add(mAttachButton);
            Controls.Add(mCloseButton);
            Controls.Add(mMaxButton);
        }

 		protected virtual void PlaceWindowButtons()
		{
            // All bounds are asked of ThemeManager relative to the panel's own rectangle at 0,0,
            // so they are in client coordinates, the same as the mouse positions tested in
            // OnMouseDown and OnMouseMove.
            Rectangle bounds = GetControlRectangle();

			mCaptionBarRectangle = ThemeManager.Get().GetComponentBounds(I3Component.WindowCaption,bounds);
		
			mAttachButton.Bounds = ThemeManager.Get().GetComponentBounds(I3Component.AttachButton, bounds);
			mCloseButton.Bounds = ThemeManager.Get().GetComponentBounds(I3Component.CloseButton, bounds);
			mMaxButton.Bounds = ThemeManager.Get().GetComponentBounds(I3Component.MaximizeButton, bounds);
			
			mResizeArea = ThemeManager.Get().GetComponentBounds(I3Component.ResizeButton,bounds);

            // Without a caption image a 16 by 16 slot is assumed. Example: caption top 0 and
            // height 24 with a 16-pixel image gives baseYPos 12 - 8 + 0 = 4, so the image
            // rectangle is (6, 4, 16, 16).
            Size imageSize = (mCaptionImage != null) 
                ? new Size(mCaptionImage.Width,mCaptionImage.Height) 
                : new Size(16,16);
            int baseYPos = mCaptionBarRectangle.Height/2 - imageSize.Height / 2 + mCaptionBarRectangle.Top;
            mCaptionImageRectangle = new Rectangle(baseYPos + 2, baseYPos, imageSize.Width, imageSize.Height);
		}

        private Rectangle CalculateCaptionTextRectangle(Rectangle r)
        {
            // Example: a 200-pixel caption with close and maximize visible at 16 pixels each
            // leaves 200 - 16 - 16 - 10 = 158 pixels for text.
            int width = r.Width;
            if (mAttachButton.Visible)
                width-=mAttachButton.Width;

            if (mCloseButton.Visible)
                width-=mCloseButton.Width;

            if (mMaxButton.Visible)
                width-=mMaxButton.Width;

            width -= 10; //padding

            return new Rectangle(r.X,r.Y,width,r.Height);
        }
		
		protected virtual Rectangle GetClientRectangle()
		{
			// Example: border width 1 gives border 7; on a 200 by 100 panel r starts as (7, 7,
			// 187, 91), with right edge 194 and bottom 98, before the status bar and caption are
			// taken off.
			int border = ThemeManager.Get().GetThemeMetric(I3Metric.ControlBorderWidth)+6;
			
			Rectangle r = new Rectangle(border,border,Width - 2*border+1, Height - border-2);
			if (StatusBarVisible)
			{
				Rectangle component  = ThemeManager.Get().GetComponentBounds(I3Component.WindowStatusBar,Bounds);
				r.Height -= component.Height;
			}

            Rectangle caption = ThemeManager.Get().GetComponentBounds(I3Component.WindowCaption,GetControlRectangle());
			if (CaptionVisible)
			{
				// With a caption, the client top moves just below the caption bar and the height
				// shrinks by the caption height.
				r.Y = caption.Height + caption.Top+1;
				r.Height -= caption.Height;
			}
			return r;
		}

        protected void UpdateDockPadding()
        {
            // Turns the client rectangle into DockPadding margins; for the 200 by 100 example with
            // no bars that is Top 7, Left 7, Right 200 - 194 = 6 and Bottom 100 - 98 = 2.
            Rectangle clientRect = GetClientRectangle();
            DockPadding.Top = clientRect.Top;
            DockPadding.Bottom = Height - clientRect.Bottom;
            DockPadding.Left = clientRect.Left;
            DockPadding.Right = Width - clientRect.Right;
        }

        protected void UpdateCaptionBrushes()
        {
            // LinearGradientBrush rejects a rectangle of zero width, so a zero width is replaced
            // by 1.
            int width = Width == 0 ? 1 : Width;
            Rectangle gradientRectangle = new Rectangle(0,0,width,1);

            Color active = ThemeManager.Get().GetThemeColor(ThemeColor.CaptionActiveBackground);
            Color inactive = ThemeManager.Get().GetThemeColor(ThemeColor.CaptionInactiveBackground);

            // This runs on every resize, so the old brushes are released before being replaced.
            I3Control.TryDisposeObject(mActiveCaptionBrush);
            I3Control.TryDisposeObject(mInactiveCaptionBrush);

            // Angle 0 runs the gradient left to right across the panel width, from the active to
            // the inactive color; the one-pixel-high rectangle repeats down the caption bar.
            mActiveCaptionBrush = new System.Drawing.Drawing2D.LinearGradientBrush(gradientRectangle,active,inactive,0f);
            mInactiveCaptionBrush = BaseTheme.CreateBrush(inactive);
        }

        #region Callbacks 

        protected virtual void mMaxButton_Click(object sender, EventArgs e)
        {
            // With mAffectParent the button toggles the hosting form between maximized and normal;
            // otherwise it only raises Maximize for a listener to handle.
            if (mAffectParent)
            {
                Form current = FindForm();
                if (current != null)
                {
                    current.WindowState = current.WindowState == FormWindowState.Maximized ? FormWindowState.Normal : FormWindowState.Maximized;
                }
            }
            else
            {
                OnMaximize();
            }
        }

        protected virtual void mCloseButton_Click(object sender, EventArgs e)
        {
            // With mAffectParent only the parent is hidden and the panel kept; otherwise the panel
            // hides, leaves its parent, raises Closed and disposes itself, so it cannot be shown
            // again.
            if (mAffectParent)
            {
                if (Parent != null)
                {
                    Parent.Visible=false;
				}
			}
			else
			{
				Hide();
				if (Parent != null)
				{
					Parent.Controls.Remove(this);
				}
				OnClose();
				Dispose(true);
			}
		}

		#endregion

		protected void DisposeItem(IDisposable target)
		{
			if(target != null)
			{
				target.Dispose();
			}
		}

		protected override void Dispose( bool disposing )
		{
            // Brushes are released on both dispose paths; the child buttons only when disposing is
            // true, and their fields are nulled afterwards.
            I3Control.TryDisposeObject(mActiveCaptionBrush);
            I3Control.TryDisposeObject(mInactiveCaptionBrush);
            I3Control.TryDisposeObject(mActiveFontBrush);
            I3Control.TryDisposeObject(mInactiveFontBrush);
            I3Control.TryDisposeObject(mStatusBackBrush);

            if( disposing )
			{
                DisposeItem(mAttachButton);
                mAttachButton = null;

                DisposeItem(mMaxButton);
                mMaxButton = null;

                DisposeItem(mCloseButton);
                mCloseButton = null;
			}
			base.Dispose( disposing );
		}

		private void mAttachButton_Click( object sender, EventArgs e)
		{
            // The Attached setter already brings the panel forward and updates the glyph.
            Attached = !Attached;
            UpdateAttachButton();
		}

        protected virtual void UpdateAttachButton()
        {
            if (Attached)
            {
                mAttachButton.Image = ThemeManager.Get().GetGlyph(I3Glyph.ButtonUnattach);
            }
            else
            {
                mAttachButton.Image = ThemeManager.Get().GetGlyph(I3Glyph.ButtonAttach);
            }
        }
		
		protected virtual void InitClientArea()
		{
		}
		
		protected override void OnSizeChanged(EventArgs e)
		{
			// Setting Height or Width here raises this event again, which then finds the size
			// within bounds and passes it on.
			if (Height < mMinSize.Height)
				Height = mMinSize.Height;
			if (Width < mMinSize.Width)
				Width = mMinSize.Width;
			base.OnSizeChanged (e);
		}
		
		protected override void OnResize(EventArgs e)
		{
            // The caption area becomes the region by which the panel is dragged; buttons, grip and
            // caption brushes are then rebuilt for the new size.
            SetActiveMovingArea(ThemeManager.Get().GetComponentBounds(I3Component.WindowCaption,Bounds));
			PlaceWindowButtons();
            UpdateCaptionBrushes();
			base.OnResize (e);
		}
		
		protected override void OnEnter(EventArgs e)
		{
			// OnEnter and OnLeave fire as focus moves into or out of the panel or its children;
			// the repaint switches the caption between active and inactive colors.
			mIsActive = true;

			Invalidate();
			base.OnEnter (e);
		}
		
		protected override void OnLeave(EventArgs e)
		{
			mIsActive = false;
			Invalidate();
			base.OnLeave (e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
            Rectangle r = GetControlRectangle();
			// The background is filled first because Opaque suppresses erasing; the border is
			// drawn last so it lies over the caption and status bar.
			ThemeManager.Get().FillControlBackground(e.Graphics,r);

            ThemeManager.Get().SetupGraphics(e.Graphics);

			if (mCaptionVisible)
			{
                Brush captionBrush = IsActive ? mActiveCaptionBrush : mInactiveCaptionBrush;
                e.Graphics.FillRectangle(captionBrush,mCaptionBarRectangle);
                if (mCaptionImage!=null)
                {
                    e.Graphics.DrawImage(mCaptionImage,mCaptionImageRectangle);
                }

				I3Control.DrawVerticallyCenteredString(mCaption,mCaptionFont,e.Graphics,
                    CalculateCaptionTextRectangle(mCaptionBarRectangle),
                    IsActive ? mActiveFontBrush : mInactiveFontBrush);
			}

			if (mStatusBarVisible)
			{
				Rectangle status  = ThemeManager.Get().GetComponentBounds(I3Component.WindowStatusBar,Bounds);

                e.Graphics.FillRectangle(mStatusBackBrush,status);

				int border = ThemeManager.Get().GetThemeMetric(I3Metric.ControlBorderWidth);
				Pen linePen = new Pen(ThemeManager.Get().GetThemeColor(ThemeColor.ControlBorder),border);
				
				// The divider runs 3 pixels above the status bar top, using the theme border width
				// as pen thickness; the pen is disposed right after use.
				e.Graphics.DrawLine(linePen,border,r.Height - status.Height -3,r.Width - 2*border,r.Height - status.Height-3);
				linePen.Dispose();
			}

			ThemeManager.Get().DrawControlBorder(e.Graphics,r);

		}

		protected override void OnMouseLeave(EventArgs e)
		{
			Cursor = Cursors.Default; 
			base.OnMouseLeave(e);
		}

        protected override void OnMouseMove( MouseEventArgs e)
		{
			if (mResizable)
			{
				Cursor = mResizeArea.Contains(new Point(e.X,e.Y)) ? GetResizeCursor() : Cursors.Default;
				if (mIsResizing)
				{
					// Drag distance is Cursor.Position (screen coordinates) minus mDragOrigin,
					// truncated toward zero to a multiple of mGridSize: with a grid of 8, a drag
					// of 21 gives 16 and a drag of -5 gives 0.
					int width = Cursor.Position.X - mDragOrigin.X;
					int height = Cursor.Position.Y - mDragOrigin.Y;
					width = width/mGridSize*mGridSize;
					height = height/mGridSize*mGridSize;
				
					// Only the height follows the drag; the width stays at the size captured at
					// mouse-down, and both are clamped to mMinSize.
					Size newSize = new Size(mOriginalSize.Width, mOriginalSize.Height + height);
					if (newSize.Height < mMinSize.Height)
						newSize.Height = mMinSize.Height;
					if (newSize.Width < mMinSize.Width)
						newSize.Width = mMinSize.Width;
					if (mAffectParent)
					{
						// With mAffectParent the parent keeps its location and takes the new size
						// instead of the panel.
						Parent.SetBounds(Parent.Location.X,Parent.Location.Y, newSize.Width, newSize.Height);			
					}
					else
					{
						Size = newSize;
					}
				}

			}	
			base.OnMouseMove (e);
		}

		protected virtual Cursor GetResizeCursor()
		{
			// A vertical-only cursor, matching the height-only resize; subclasses can override it.
			return Cursors.SizeNS;
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			Point location = new Point(e.X,e.Y);
			if (mResizable)
			{
				if (mResizeArea.Contains(location))
				{
					mIsResizing = true;
					mOriginalSize = Size;
					Cursor = GetResizeCursor();
				}
			}
			// A double-click on the caption image closes the panel as the close button would;
			// elsewhere on the caption bar it only raises Maximize, without the parent-form toggle
			// of the maximize button.
			if (e.Clicks == 2)
			{
				if( mCaptionImageRectangle.Contains(e.X,e.Y) )
				{
					mCloseButton_Click(null,null);
				}
				else if (mCaptionBarRectangle.Contains(e.X,e.Y))
				{
					OnMaximize();
				}
			}
			base.OnMouseDown (e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			// Any mouse-up ends a resize, whether or not one was in progress.
			mIsResizing = false;
			Cursor = Cursors.Default;
			base.OnMouseUp (e);
		}

		protected virtual void OnClose()
		{
			if(Closed != null)
			{
				Closed(this,EventArgs.Empty);
			}
		}

		protected virtual void OnMaximize()
		{
			if(Maximize != null)
			{
				Maximize(this,EventArgs.Empty);
			}
		}
        /// <summary>
        /// The panel's own rectangle at origin 0,0; overriding it changes where caption, buttons,
        /// grip and border are laid out and drawn.
        /// </summary>
        protected virtual Rectangle GetControlRectangle()
        {
            return new Rectangle(0,0,Width,Height);
        }
    }
}
