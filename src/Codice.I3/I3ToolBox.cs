/*
 * Shows items as a vertical list of headers. When the selected item's Tag is a Control, that
 * control is hosted directly below the selected header, and the headers after it are moved down by
 * the control's height. Changing the selection removes and hides the old control and adds the new
 * one. Resizing, adding and removing items recompute the control's position and size. The Up and
 * Down keys move the selection. A separate designer limits the resize handles to top and bottom
 * when the control's AutoSize property is true.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms ;
using System.Windows.Forms.Design;

namespace Codice.I3
{
	public class I3ToolBox : I3BaseTabStrip , ITabItemCollectionContainer
	{
		Control mActiveControl = null;

		private readonly Pen mLinePen = new Pen(Brushes.LightGray,1);

		protected override void Dispose( bool disposing )
		{
			I3Control.TryDisposeObject(mLinePen);

			base.Dispose( disposing );
		}

		protected override bool ProcessDialogKey(Keys keyData)
		{
			if (keyData == Keys.Down)
			{
				// At the last item the key is consumed and nothing changes; the same happens at
				// the first item for Up.
				if (mSelectedIndex >= Items.Count -1)
					return true;

				SelectedIndex = mSelectedIndex +1;
				OnItemChanged(mItems[mSelectedIndex]);

				return true;
			}
			else if (keyData == Keys.Up)
			{
				if (mSelectedIndex <= 0)
					return true;

				SelectedIndex = mSelectedIndex - 1;

				OnItemChanged(mItems[mSelectedIndex]);

				return true;
			}

			return base.ProcessDialogKey(keyData);
		}


		protected override void OnPaint(PaintEventArgs e)
		{
			int y = 0;

			e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;

			// Only the invalidated clip area is cleared.
			e.Graphics.FillRectangle(GetBackBrush() , e.ClipRectangle );

			if (Focused)
			{
				PaintFocusedBorder(e);
			}

			// Header rectangles are rebuilt on every paint, so the hit areas always match the
			// layout just drawn.
			lock (mItemRects.SyncRoot)
			{

				mItemRects.Clear();
				for (int i=0; i<mItems.Count ; i++)
				{
					int x = mLeftPadding;
										
					Rectangle imageRectangle = Rectangle.Empty;

					if (mShowItemImage)
					{
						// The height is reduced by the pen width so the image does not cover the
						// separator line drawn below it.
						imageRectangle = DrawItemImage(e.Graphics , i , x , y , ItemHeight-(int)mLinePen.Width);

						x += imageRectangle.Width;
					}

					// first draw text

					if (mShowItemText)
					{
						DrawItemText(e.Graphics , i , x , y , Width - x , 0 , ItemHeight-(int)mLinePen.Width);
					}

					Rectangle itemRect = new Rectangle( 0, y, Width  , ItemHeight);
					mItemRects.Add(i, itemRect);
				
					y += ItemHeight;

					// if selcted paint line

					if (i == mSelectedIndex)
					{
						e.Graphics.DrawLine(mLinePen , 0 , y-(int)mLinePen.Width , Width , y-(int)mLinePen.Width);

						// increment extra space used by selected control
						if (mActiveControl != null)
						{
							// Example with ItemHeight 20, three items, item 0 selected and a
							// control 100 high: header 0 spans 0 to 20, the control spans 20 to
							// 120, header 1 starts at 120 and header 2 at 140.
							y += mActiveControl.Height;
						}
					}

					// draw separator line

					if (i < mItems.Count -1)
					{
						// A separator is drawn after every item except the last, below any hosted
						// control space.
						e.Graphics.DrawLine(mLinePen  , 0 , y , Width , y  );
					}
				}
			}
		}

		protected override void OnGotFocus(EventArgs e)
		{
			Invalidate();

			base.OnGotFocus (e);
		}

		protected override void OnLeave(EventArgs e)
		{
			Invalidate();

			base.OnLeave (e);
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize (e);

			UpdateControlLocation(mSelectedIndex);
			Invalidate();
		}

		protected override void SelectItem(int itemIndex , bool triggerChangedEvent)
		{
			// Selecting the already selected index keeps the current control in place.
			if (itemIndex != mSelectedIndex)
			{
				// remove old control (if any) from control list
				if (mActiveControl != null)
				{
					Controls.Remove(mActiveControl);
					// The old control is hidden as well as removed, so it stays out of view if
					// another parent shows it.
					mActiveControl.Visible = false;
				}

				SetActiveControl(itemIndex);

				UpdateControlLocation(itemIndex);
			}

			base.SelectItem (itemIndex, triggerChangedEvent);
		}

		private void UpdateControlLocation(int index)
		{
			if (mActiveControl == null)
				return;

			// The control sits right under the selected header; with index 1 and ItemHeight 20 it
			// is placed at y 40.
			mActiveControl.Location = new Point(0, (index+1) * ItemHeight);

			int reservedY = mItems.Count * ItemHeight;

			// The control gets the height left over after all headers; with Height 200 and three
			// items of 20, that is 140. OnPaint adds this same height below the selected header.
			mActiveControl.Height = Height - reservedY;
			mActiveControl.Width = Width;
		}

		// ITabItemCollectionContainer
		public override void ItemAdded(TabItem item)
		{
			if (mActiveControl == null && mSelectedIndex == mItems.Count)
			{
				SetActiveControl(mSelectedIndex);
			}

			UpdateControlLocation(mSelectedIndex);

			Invalidate();
		}

		void SetActiveControl(int index)
		{
			// A Tag that is not a Control gives null, so that item hosts no control.
			mActiveControl = mItems[index].Tag as Control;

			if (mActiveControl != null)
			{
				// Docking is cleared so the Location and size set by UpdateControlLocation take
				// effect.
				mActiveControl.Dock = DockStyle.None;
				mActiveControl.Visible = true;
				Controls.Add(mActiveControl);
			}
		}

		public override bool ItemRemoved(TabItem item)
		{
			if (item.Index == mSelectedIndex)
			{
				// Removing the selected item selects the one before it, or index 0 when the first
				// item was removed.
				int newindex = mSelectedIndex - 1;
				if (newindex < 0)
					newindex = 0;
				
				SelectedIndex = newindex;
			}

			UpdateControlLocation(mSelectedIndex);

			Invalidate();

			return true;
		}
	}

	// this designer handles designer resize instruction in the referenced control
	// currently, only support for AutoSize is implemented

	internal class I3ScrollbarControlDesigner : ControlDesigner
	{
		public override System.Windows.Forms.Design.SelectionRules SelectionRules
		{
			get
			{
				// If the component has no AutoSize property, the base rules are returned
				// unchanged. AutoSize true allows only top and bottom resizing; false allows all
				// four sides.
				SelectionRules selectionRules = base.SelectionRules;
				
				PropertyDescriptor prop = TypeDescriptor.GetProperties(Component)["AutoSize"];

				
				if (prop != null)
				{
					bool autoSize =  (bool)prop.GetValue(Component);

					if (autoSize)
					{
						selectionRules =  SelectionRules.Moveable | SelectionRules.Visible |
							SelectionRules.TopSizeable | SelectionRules.BottomSizeable;
					}
					else
					{
						selectionRules =  SelectionRules.Moveable | SelectionRules.Visible |
							SelectionRules.TopSizeable | SelectionRules.BottomSizeable |
							SelectionRules.LeftSizeable | SelectionRules.RightSizeable;
					}
				}

				return selectionRules;
			}
		}
	}
}
