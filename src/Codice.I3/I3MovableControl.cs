/*
 * Lets the user drag this control, or its parent when AffectParent is set, with the left mouse
 * button. A left press inside the rectangle given to SetActiveMovingArea records the screen cursor
 * position and the starting location and turns dragging on. Each mouse move while movable and
 * dragging shifts the moved control by the cursor's screen offset from that press. A mouse up of
 * any button ends the drag, and a Form parent turns half transparent while it lasts.
 */
#region Using directives

using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

#endregion

namespace Codice.I3
{   
    public class I3MovableControl:ScrollableControl
    {
        public I3MovableControl()
        {
        }

        [DefaultValue(true)]
        public virtual bool CanMove
        {
            get
            {
                return mIsMovable;
            }
            set
            {
                mIsMovable = value;
            }
        }

        public bool AffectParent
        {
            get { return mAffectParent; }
            set { mAffectParent = value; }
        }

        protected void ActivateDragging()
        {
            mIsDragging = true;

            if (mAffectParent)
            {
                if (Parent is Form)
                    (Parent as Form).Opacity = 0.5;
            }
        }
        protected void DeactivateDragging()
        {
            mIsDragging = false;

            if (mAffectParent)
            {
                if (Parent is Form)
                    (Parent as Form).Opacity = 1.0;
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                mDragOrigin = Cursor.Position;
                // Both origins are stored on every left press, even outside the active area.
                // Parent is read when AffectParent is true, so a parent must exist then.
                mOrigin = mAffectParent ? Parent.Location : Location;

                // mActiveArea starts as an empty rectangle, so no press starts a drag until
                // SetActiveMovingArea is called.
                if (mActiveArea.Contains(e.X, e.Y))
                {

                    ActivateDragging();
                }
            }

            base.OnMouseDown(e);

            Focus();
        }
        protected override void OnMouseUp(MouseEventArgs e)
        {
            DeactivateDragging();

            base.OnMouseUp(e);
        }

        protected int FitCoordinateToGrid(int val)
        {
            return (val / mGridSize) * mGridSize;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (mIsMovable)
            {
                if (mIsDragging)
                {
                    // Screen coordinates are used because e.X and e.Y are relative to the control
                    // that is moving. Example: press at (500,300), cursor now at (520,290), origin
                    // (10,40) gives a new location of (30,30).
                    int difX = Cursor.Position.X - mDragOrigin.X;
                    int difY = Cursor.Position.Y - mDragOrigin.Y;

                    Point p;

                    if (mAffectParent)
                    {
                        p = new Point(mOrigin.X + difX, mOrigin.Y + difY);
                        Parent.Location = p;
                    }
                    else
                    {
                        p = new Point(mOrigin.X + difX, mOrigin.Y + difY);
                        Location = p;
                    }
                }
            }

            base.OnMouseMove(e);
        }

        protected virtual void SetActiveMovingArea(Rectangle r)
        {
            mActiveArea = r;
        }

        private Rectangle mActiveArea;
        protected Point mDragOrigin, mOrigin;
        protected bool mIsDragging = false;
        protected int mGridSize = 8; // Snap to grid
        protected bool mAffectParent = false;
        protected bool mIsMovable = true;
    }

}
