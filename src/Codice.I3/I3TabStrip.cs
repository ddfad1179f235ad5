/*
 * Paints a strip of selectable items. Horizontal items are separated either by thin bars or by a
 * rounded tab behind the selected item; vertical items are drawn as fixed-height rows. Each paint
 * clears and refills mItemRects with the area of every painted item and leaves the end of the
 * painted row in mCurrentXPosition, which SetNavigationVisibility, EnsureSelectedVisibility and
 * nextNavigation_Click read afterwards. When horizontal items overflow, navigation buttons appear
 * and painting starts at mCurrentNavigationIndex. A selection change sets a flag, and later paints
 * move that start index one step per repaint until the selected item is in view.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace Codice.I3
{
	public class I3TabStrip : I3BaseTabStrip, ITabItemCollectionContainer 
	{
		#region private members
		protected TabStripOrientation mOrientation = TabStripOrientation.Horizontal;
		protected TabStripSeparationMode mSeparation = TabStripSeparationMode.Bars;
        protected TabStripSelectionMode mSelectionMode; 
		/// <summary>
		/// Used as the text's y position in tabs mode; bars mode passes 0.
		/// </summary>
		private int mTabTextOffset = 5;
        /// <summary>
        /// Top of the selected tab shape; see CreateTabBox for how the two offsets set its size.
        /// </summary>
        private int mTabUpperSideOffset = 8;
        private int mTabBottomSideOffset = 8;
		/// <summary>
		/// First item painted while navigation buttons are shown; ignored while they are hidden.
		/// </summary>
		private int mCurrentNavigationIndex = 0;
		private bool mbShowNavigation = false;
		/// <summary>
		/// Starts true so the first paint checks the initial selection; cleared once the selected
		/// item is known to be in view.
		/// </summary>
		private bool mbNeedEnsureSelectedVisibility = true;
		/// <summary>
		/// Running x during a horizontal paint; after the paint it holds where the painted row
		/// ends.
		/// </summary>
		private int mCurrentXPosition = 0;
        /// <summary>
        /// Gap added after every item in tabs mode.
        /// </summary>
        private const int OFFSET = 18;

		private I3Button leftI3Button;
		private I3Button rightI3Button;
		private I3Button upI3Button;
		private I3Button downI3Button;

		private Brush mTextForegroundBrush;
		private Brush mTabBackgroundBrush;
		private Color mTabBackgroundColor;

		/// <summary>
		/// Maps item index to TabPosition; refilled on each tabs-mode paint and read for the
		/// selected item's tab.
		/// </summary>
		private Hashtable mTabPositions;
		#endregion

		#region public properties
        [DefaultValue( TabStripOrientation.Horizontal )]
		public TabStripOrientation Orientation
		{
			get { return mOrientation; }
			set 
			{ 
				mOrientation = value;
				Invalidate();
			}
		}

		public int TabTextOffset
		{
			get { return this.mTabTextOffset; }
			set
			{
				this.mTabTextOffset = value;
				this.Invalidate();
			}
		}

		public int TabUpperSideOffset
		{
			get { return this.mTabUpperSideOffset; }
			set
			{
				this.mTabUpperSideOffset = value;
				this.Invalidate();
			}
		}

		public int TabBottomSideOffset
		{
			get { return this.mTabBottomSideOffset; }
			set
			{
				this.mTabBottomSideOffset = value;
				this.Invalidate();
			}
		}

		[DefaultValue( TabStripSeparationMode.Bars )]
		public TabStripSeparationMode SeparationMode
		{
			get { return mSeparation; }
			set 
			{ 
				mSeparation = value;
				Invalidate();
			}
		}

        public TabStripSelectionMode SelectionMode
        {
            get { return mSelectionMode; }
            set 
            { 
                mSelectionMode = value;
                Invalidate();
            }
        }

        public Color TabBackgroundColor
		{
			get { return mTabBackgroundColor; }
			set
			{ 
				// Setting the same color does nothing. A new color replaces the fill brush of the
				// selected tab and disposes the old one, without repainting.
				if ( mTabBackgroundColor == value )
					return; 

				mTabBackgroundColor = value;

				if ( mTabBackgroundBrush != null )
					mTabBackgroundBrush.Dispose();

				mTabBackgroundBrush = new SolidBrush( mTabBackgroundColor ); 
			}
		}
		#endregion
		
		#region constructors/destructors
		public I3TabStrip()
		{
			InitializeComponent();

			mTextForegroundBrush = ThemeManager.Get().CreateThemeBrush( ThemeColor.TextForeground );
			// Set through the property so that the tab brush is created as well.
			TabBackgroundColor = ThemeManager.Get().GetThemeColor( ThemeColor.MainBack1 );

			mTabPositions = new Hashtable();

			// Navigation buttons stay out of the tab order, so keyboard focus remains on the
			// strip.
			leftI3Button.TabStop = false;
			rightI3Button.TabStop = false;
			upI3Button.TabStop = false;
			downI3Button.TabStop = false;

			Controls.Add(leftI3Button);
			Controls.Add(rightI3Button);
			Controls.Add(upI3Button);
			Controls.Add(downI3Button);
		}

        protected override void Dispose(bool disposing)
        {
            I3Control.TryDisposeObject(mTextForegroundBrush);
            I3Control.TryDisposeObject(mTabBackgroundBrush);
            
            base.Dispose(disposing);
        }
		#endregion
		
		#region override methods

        /// <summary>
        /// Arrow keys step the selection along the orientation's axis and are consumed even at
        /// either end; in SingleExclusive mode the item-changed notification is also raised for the
        /// new item. Space in Toolbar mode presses the selected item and then still reaches the
        /// base handling, as other keys do.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            if ( ( keyData == Keys.Right && Orientation == TabStripOrientation.Horizontal )
                || ( keyData == Keys.Down && Orientation == TabStripOrientation.Vertical ) )
            {
				if (mSelectedIndex >= (Items.Count - 1))
					return true;                  

                SelectedIndex = mSelectedIndex + 1;
                if (this.SelectionMode == TabStripSelectionMode.SingleExclusive)
                {
                    OnItemChanged(this.mItems[mSelectedIndex]);
                }
                return true;
            }
            else if (( keyData == Keys.Left && Orientation == TabStripOrientation.Horizontal )
                || (keyData == Keys.Up && Orientation == TabStripOrientation.Vertical ) )
            {
                if (mSelectedIndex <= 0)
					return true;

				SelectedIndex = mSelectedIndex - 1;
                if (this.SelectionMode == TabStripSelectionMode.SingleExclusive)
                {
                    OnItemChanged(this.mItems[mSelectedIndex]);
                }
                return true;
            }
            else if (keyData == Keys.Space)
            {
                if (this.SelectionMode == TabStripSelectionMode.Toolbar)
                {
                    // Se lanza el evento de "cliqueo" en un elemento
                    if (mSelectedIndex >= 0 && mSelectedIndex < this.mItems.Count)
                    {
                        OnTabPressed(this.mItems[mSelectedIndex]);
                    }
                }
            }

            return base.ProcessDialogKey(keyData);
        }

		/// <summary>
		/// Measures each item with x and draws it with mCurrentXPosition, which both advance by
		/// image width, text width and OFFSET and so stay equal. The selected tab is filled before
		/// its image and text, so they are painted over it.
		/// </summary>
		protected virtual void PaintHorizontalWithTabs(PaintEventArgs e)
		{
			mCurrentXPosition = mLeftPadding;
			e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
			e.Graphics.FillRectangle(GetBackBrush(), e.ClipRectangle);

			lock (mItemRects.SyncRoot)
			{
				mItemRects.Clear();
				mTabPositions.Clear();

				int index = 0;

				if (mbShowNavigation)
				{
					index = mCurrentNavigationIndex;
				}

				int x = mCurrentXPosition;

				for (int i = index; i < Items.Count; i++)
				{
					Rectangle imageRectangle = this.GetItemImageRectangle(i, x, 0, Height);
					x += imageRectangle.Width;

					Rectangle textRectangle = this.GetDrawItemTextRectangle(e.Graphics, i, x, mTabTextOffset, -1, 10, Height);
					x += textRectangle.Width;
					x += OFFSET;

					Rectangle dstRect = imageRectangle != Rectangle.Empty ? Rectangle.Union(imageRectangle, textRectangle) : textRectangle;
					mItemRects.Add(i, dstRect);

					// The tab reaches 9 pixels beyond the item on both sides, and the first
					// painted tab starts at x 0. For an item spanning 30 to 90, the tab runs from
					// 21 to 99, or from 0 to 99 when it is first.
					int l = dstRect.Left - 9;
					int r = dstRect.Right + 9;

					if (i == index)
					{
						l = 0;
					}

					mTabPositions.Add(i, new TabPosition(l, r));

					if (this.mSelectedIndex == i)
					{
						TabPosition pos = this.mTabPositions[this.mSelectedIndex] as TabPosition;
						CreateTabBox(e, pos.StartPosition, pos.EndPosition);
					}

					DrawItemImage(e.Graphics, i, mCurrentXPosition, 0, Height);
					mCurrentXPosition += imageRectangle.Width;

					DrawItemText(e.Graphics, i, mCurrentXPosition, mTabTextOffset, -1, 10, Height);
					mCurrentXPosition += textRectangle.Width;

					if (this.mSelectedIndex == i)
					{
						DrawItemBorder(e, textRectangle);
					}

					mCurrentXPosition += OFFSET;
				}
			}

			// Unlike bars mode, the check runs here even when no navigation buttons are shown.
			if (mbNeedEnsureSelectedVisibility)
			{
				EnsureSelectedVisibility();
			}

			SetNavigationVisibility();
		}

		/// <summary>
		/// Bars mode draws directly and records the rectangles the draw calls return.
		/// </summary>
		protected virtual void PaintHorizontal(PaintEventArgs e)
		{
			mCurrentXPosition = mLeftPadding;
			e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
			e.Graphics.FillRectangle(GetBackBrush(), e.ClipRectangle);

			lock (mItemRects.SyncRoot)
			{
				mItemRects.Clear();

				int index = 0;

				if (mbShowNavigation)
				{
					index = mCurrentNavigationIndex;
				}

				for (int i = index; i < Items.Count; i++)
				{
					Rectangle imageRectangle = DrawItemImage(e.Graphics, i, mCurrentXPosition, 0, Height);
					mCurrentXPosition += imageRectangle.Width;

					Rectangle textRectangle = DrawItemText(e.Graphics, i, mCurrentXPosition, 0, -1, 0, Height);
					
					if (this.mSelectedIndex == i)
					{
						DrawItemBorder(e, textRectangle);
					}

					mCurrentXPosition += textRectangle.Width;

					// Between items, x moves 13 pixels, a 1-pixel bar as tall as the text is drawn
					// there, and x moves 11 more, so neighbors end up 24 pixels apart.
					if (i < Items.Count - 1)
					{
						mCurrentXPosition += 13;
						e.Graphics.FillRectangle(mTextForegroundBrush,
							mCurrentXPosition,
							textRectangle.Y,
							1,
							textRectangle.Height);
						mCurrentXPosition += 11;
					}

					Rectangle dstRect = imageRectangle != Rectangle.Empty ? Rectangle.Union(imageRectangle, textRectangle) : textRectangle;

					mItemRects.Add(i, dstRect);
				}

			}

			if (mbNeedEnsureSelectedVisibility)
			{
				// Without navigation, painting started at item 0, so the flag is cleared without
				// touching the start index.
				if (!mbShowNavigation)
				{
					mbNeedEnsureSelectedVisibility = false;
				}
				else
				{
					EnsureSelectedVisibility();
				}
			}

			SetNavigationVisibility();
		}

		/// <summary>
		/// The tab shape starts at mTabUpperSideOffset and is Height minus mTabBottomSideOffset
		/// tall; with both offsets at 8 and Height 30 it spans y 8 to 30. The graphics state is
		/// saved and restored so the HighQuality smoothing does not carry over to the text drawn
		/// after it.
		/// </summary>
		private void CreateTabBox(PaintEventArgs e, int startingPosition, int endingPosition)
		{
			System.Drawing.Drawing2D.GraphicsState graphicsState = e.Graphics.Save();

			int width = endingPosition - startingPosition;

			Rectangle rect = new Rectangle(startingPosition, this.mTabUpperSideOffset, width, this.Height - this.mTabBottomSideOffset);
			System.Drawing.Drawing2D.GraphicsPath path = RoundedRectangle.CreateChromeTab(rect.X, rect.Y, rect.Width, rect.Height, 10);

			e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
			e.Graphics.FillPath(this.mTabBackgroundBrush, path);
            path.Dispose();

			e.Graphics.Restore(graphicsState);
		}

		/// <summary>
		/// Buttons appear once the painted row ends less than 3 pixels before the right edge or
		/// beyond it. They hide only when scrolled back to the first item, so a scrolled strip
		/// keeps its way back.
		/// </summary>
		private void SetNavigationVisibility()
		{
			if ((mCurrentXPosition + 3) > Width)
			{
				ShowNavigationButtons(true);
			}
			else
			{
				if (mCurrentNavigationIndex == 0)
				{
					ShowNavigationButtons(false);
				}
			}
		}

		/// <summary>
		/// Each call either clears the flag or moves mCurrentNavigationIndex one step and
		/// invalidates, so the next paint calls it again until a stop condition holds.
		/// </summary>
		private void EnsureSelectedVisibility()
		{
			if (mSelectedIndex < 0 || mSelectedIndex >= Items.Count)
			{
				mbNeedEnsureSelectedVisibility = false;

				return;
			}

			lock (mItemRects.SyncRoot)
			{
				if (mItemRects.ContainsKey(mSelectedIndex))
				{
					Rectangle rect = (Rectangle)mItemRects[mSelectedIndex];

					// Stops when the selected item ends left of the left navigation button, when
					// only one item was painted, or when navigation is hidden and everything fits.
					if (rect.Right < (leftI3Button.Location.X) || mItemRects.Count == 1
						|| (!mbShowNavigation && (mCurrentXPosition + 3) <= Width))
					{
						mbNeedEnsureSelectedVisibility = false;

						return;
					}
				}
			}

			// A selection before the first painted item, which is then absent from mItemRects,
			// shifts the start left; otherwise the start shifts right.
			if (mSelectedIndex < GetMinVisibleIndex())
			{
				mCurrentNavigationIndex--;
			}
			else
			{
				mCurrentNavigationIndex++;
			}

			Invalidate();
		}

		/// <summary>
		/// Returns int.MaxValue when mItemRects is empty.
		/// </summary>
		private int GetMinVisibleIndex()
		{
			int ret = int.MaxValue;

			foreach (int i in mItemRects.Keys)
			{
				if (i < ret)
				{
					ret = i;
				}
			}

			return ret;
		}

		/// <summary>
		/// Returns int.MinValue when mItemRects is empty.
		/// </summary>
		private int GetMaxVisibleIndex()
		{
			int ret = int.MinValue;

			foreach (int i in mItemRects.Keys)
			{
				if (i > ret)
				{
					ret = i;
				}
			}

			return ret;
		}

		/// <summary>
		/// Row i is drawn at y ItemHeight*i, and its text takes the width left after the image.
		/// mCurrentNavigationIndex is not used here, so every item is painted.
		/// </summary>
		protected virtual void PaintVertical(PaintEventArgs e)
		{
			int yPosition = mLeftPadding;
			e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
			e.Graphics.FillRectangle(GetBackBrush(), e.ClipRectangle);

			lock (mItemRects.SyncRoot)
			{
				mItemRects.Clear();

				for (int i = 0; i < Items.Count; i++)
				{
					int xPosition = mLeftPadding;
					Rectangle imageRectangle = Rectangle.Empty;
					Rectangle textRectangle = Rectangle.Empty;

					if (mShowItemImage)
					{
						imageRectangle = DrawItemImage(e.Graphics, i, xPosition, ItemHeight * i, ItemHeight);
						xPosition += imageRectangle.Width;
					}

					yPosition += imageRectangle.Height;

					if (mShowItemText)
					{
						textRectangle = DrawItemText(e.Graphics, i, xPosition, ItemHeight * i, (Width - xPosition), 0, ItemHeight);

						if (this.mSelectedIndex == i)
						{
							DrawItemBorder(e, textRectangle);
						}
					}

					Rectangle dstRect = GetHotSpotRectangle(imageRectangle, textRectangle);
					mItemRects.Add(i, dstRect);

					yPosition += ItemHeight;
				}
			}
		}

		/// <summary>
		/// Outside SingleExclusive, pressed takes precedence over hovered, and every other item
		/// uses the plain fore brush.
		/// </summary>
		protected override Brush GetBrushForIndex(int index)
		{
			if (this.mSelectionMode == TabStripSelectionMode.SingleExclusive)
			{
				return base.GetBrushForIndex(index);
			}
			else
			{
				if (index == mPressedIndex)
				{
					return mPressedBrush;
				}
				else if (index == mHoveredIndex)
				{
					return mHoveredBrush;
				}
				else return GetForeBrush();
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			if (mOrientation == TabStripOrientation.Horizontal)
			{
				if (mSeparation == TabStripSeparationMode.Tabs)
				{
					PaintHorizontalWithTabs(e);
				}
				else
				{
					PaintHorizontal(e);
				}
			}
			else
			{
				PaintVertical(e);
			}

			// Drawn after the items, so the focus border lies on top of them.
			if (Focused)
			{
				PaintFocusedBorder(e);
			}
		}

        /// <summary>
        /// Repaints on focus changes so the focus border and the dotted toolbar border appear or
        /// disappear.
        /// </summary>
        protected override void OnGotFocus(EventArgs e)
        {
            this.Invalidate();
            base.OnGotFocus(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            this.Invalidate();
            base.OnLeave (e);
        }

		/// <summary>
		/// Draws only in Toolbar mode while focused, as a 1-pixel dotted rectangle in the contrast
		/// color of the effective back color.
		/// </summary>
		protected void DrawItemBorder(PaintEventArgs e, Rectangle dstRect)
		{
			if (SelectionMode != TabStripSelectionMode.Toolbar)
				return; 

			if (!Focused)
				return; 

			Color fcBackColor = I3Control.CalculateRealBackColor(this);
			Color fcContrast = I3Control.GetContrastColor(fcBackColor);

			using (Brush brush = new SolidBrush(fcContrast))
			{
				Pen pen = new Pen(brush, 1);
				pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
				e.Graphics.DrawRectangle(pen, dstRect);
				pen.Dispose();
			}
		}

		/// <summary>
		/// Keeps the horizontal buttons pinned to the right edge at the new size.
		/// </summary>
		protected override void OnResize(EventArgs e)
		{
			UpdateButtonsLocation();
			Invalidate();
			base.OnResize(e);
		}

        /// <summary>
        /// Hiding navigation makes the next horizontal paint start at item 0.
        /// SetNavigationVisibility then shows the buttons again if the items overflow, and later
        /// paints resume at the kept mCurrentNavigationIndex.
        /// </summary>
        public override void ItemAdded(TabItem item)
        {
            bool checkDisplayNavigation = false;

            ShowNavigationButtons(checkDisplayNavigation);
            Invalidate();
        }

		/// <summary>
		/// Works the same as ItemAdded and always reports success.
		/// </summary>
		public override bool ItemRemoved(TabItem item)
		{
			bool checkDisplayNavigation = false;

			ShowNavigationButtons(checkDisplayNavigation);
			Invalidate();
			return true;
		}

		private void prevNavigation_Click(object sender, EventArgs e)
		{
			if (mbShowNavigation && (mCurrentNavigationIndex > 0))
			{
				mCurrentNavigationIndex--;

				Invalidate();
			}
		}

		private void nextNavigation_Click(object sender, EventArgs e)
		{
            // When the painted row already ends left of the left button, the last item is in view
            // and there is nothing further to scroll.
            if (mCurrentXPosition < leftI3Button.Location.X)
                return;

            if (mbShowNavigation && (mCurrentNavigationIndex < Items.Count - 1))
			{
				mCurrentNavigationIndex++;

				Invalidate();
			}
		}

		/// <summary>
		/// Left and right buttons show only in horizontal orientation, up and down only in
		/// vertical; the horizontal ones are repositioned when shown.
		/// </summary>
		private void ShowNavigationButtons(bool bShowNavigationButtons)
		{
			mbShowNavigation = bShowNavigationButtons;

			bool bHorizontalOrientation = mOrientation == TabStripOrientation.Horizontal;

			leftI3Button.Visible = mbShowNavigation ? bHorizontalOrientation : false;
			rightI3Button.Visible = mbShowNavigation ? bHorizontalOrientation : false;
			upI3Button.Visible = mbShowNavigation && (!bHorizontalOrientation);
			downI3Button.Visible = mbShowNavigation && (!bHorizontalOrientation);

			if (mbShowNavigation && bHorizontalOrientation)
			{
				UpdateButtonsLocation();
			}
		}

		/// <summary>
		/// The right button sits flush with the right edge and the left one directly before it,
		/// both centered vertically. With Width 300, Height 30 and 20-pixel buttons, they land at
		/// (280, 5) and (260, 5).
		/// </summary>
		private void UpdateButtonsLocation()
		{
			int yLocation = (int)(Height / 2.0 - leftI3Button.Height / 2.0);

			int xRightImageButton = Width - rightI3Button.Width;
			rightI3Button.Location = new Point(xRightImageButton, yLocation);

			int xLeftImageButton = xRightImageButton - rightI3Button.Width;
			leftI3Button.Location = new Point(xLeftImageButton, yLocation);
		}

		/// <summary>
		/// Up and down share the click handlers of left and right.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(I3TabStrip));
			this.leftI3Button = new Codice.I3.I3Button();
			this.rightI3Button = new Codice.I3.I3Button();
			this.upI3Button = new Codice.I3.I3Button();
			this.downI3Button = new Codice.I3.I3Button();
			// 
			// leftI3Button
			// 
			this.leftI3Button.BackColor = System.Drawing.Color.Transparent;
			this.leftI3Button.ButtonStyle = Codice.I3.I3ButtonStyle.Plain;
			this.leftI3Button.DialogResult = System.Windows.Forms.DialogResult.None;
			this.leftI3Button.ForeColor = System.Drawing.Color.Transparent;
			this.leftI3Button.Image = ((System.Drawing.Image)(resources.GetObject("leftI3Button.Image")));
			this.leftI3Button.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.leftI3Button.Location = new System.Drawing.Point(17, 17);
			this.leftI3Button.Name = "leftI3Button";
			this.leftI3Button.Padding = 0;
			this.leftI3Button.Size = new System.Drawing.Size(20, 20);
			this.leftI3Button.TabIndex = 0;
			this.leftI3Button.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.leftI3Button.Click += new System.EventHandler(this.prevNavigation_Click);
			// 
			// rightI3Button
			// 
			this.rightI3Button.BackColor = System.Drawing.Color.Transparent;
			this.rightI3Button.ButtonStyle = Codice.I3.I3ButtonStyle.Plain;
			this.rightI3Button.DialogResult = System.Windows.Forms.DialogResult.None;
			this.rightI3Button.ForeColor = System.Drawing.Color.Transparent;
			this.rightI3Button.Image = ((System.Drawing.Image)(resources.GetObject("rightI3Button.Image")));
			this.rightI3Button.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.rightI3Button.Location = new System.Drawing.Point(17, 17);
			this.rightI3Button.Name = "rightI3Button";
			this.rightI3Button.Padding = 0;
			this.rightI3Button.Size = new System.Drawing.Size(20, 20);
			this.rightI3Button.TabIndex = 0;
			this.rightI3Button.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.rightI3Button.Click += new System.EventHandler(this.nextNavigation_Click);
			// 
			// upI3Button
			// 
			this.upI3Button.BackColor = System.Drawing.Color.Transparent;
			this.upI3Button.ButtonStyle = Codice.I3.I3ButtonStyle.Plain;
			this.upI3Button.DialogResult = System.Windows.Forms.DialogResult.None;
			this.upI3Button.ForeColor = System.Drawing.Color.Transparent;
			this.upI3Button.Image = ((System.Drawing.Image)(resources.GetObject("upI3Button.Image")));
			this.upI3Button.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.upI3Button.Location = new System.Drawing.Point(128, 17);
			this.upI3Button.Name = "upI3Button";
			this.upI3Button.Padding = 0;
			this.upI3Button.TabIndex = 0;
			this.upI3Button.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.upI3Button.Click += new System.EventHandler(this.prevNavigation_Click);
			// 
			// downI3Button
			// 
			this.downI3Button.BackColor = System.Drawing.Color.Transparent;
			this.downI3Button.ButtonStyle = Codice.I3.I3ButtonStyle.Plain;
			this.downI3Button.DialogResult = System.Windows.Forms.DialogResult.None;
			this.downI3Button.ForeColor = System.Drawing.Color.Transparent;
			this.downI3Button.Image = ((System.Drawing.Image)(resources.GetObject("downI3Button.Image")));
			this.downI3Button.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.downI3Button.Location = new System.Drawing.Point(353, 17);
			this.downI3Button.Name = "downI3Button";
			this.downI3Button.Padding = 0;
			this.downI3Button.TabIndex = 0;
			this.downI3Button.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.downI3Button.Click += new System.EventHandler(this.nextNavigation_Click);
		}

		/// <summary>
		/// A change of selection sets the visibility flag again, so the next paint scrolls the new
		/// item into view.
		/// </summary>
		protected override void SelectItem(int itemIndex, bool triggerChangedEvent)
		{
			if (itemIndex != mSelectedIndex)
			{
				mbNeedEnsureSelectedVisibility = true;
			}

			base.SelectItem(itemIndex, triggerChangedEvent);
		}
		#endregion
	}

	/// <summary>
	/// Horizontal span of one painted tab, fixed when it is constructed.
	/// </summary>
	internal class TabPosition
	{
		private int mStartPosition = 0;
		private int mEndPosition = 0;

		public TabPosition(int startingPoint, int endingPoint)
		{
			mStartPosition = startingPoint;
			mEndPosition = endingPoint;
		}

		public int StartPosition
		{
			get { return mStartPosition; }
		}

		public int EndPosition
		{
			get { return mEndPosition; }
		}
	}
}
