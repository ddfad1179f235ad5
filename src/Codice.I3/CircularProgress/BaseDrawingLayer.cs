#region Using directives

using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

#endregion

namespace Codice.I3.CircularProgress
{
    /// <summary>
    /// A layer of an <see cref="I3LayeredControl"/>: a shape within its
    /// bounds, filled with its brush and outlined with its pen.
    /// </summary>
    public class BaseDrawingLayer : IDisposable
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BaseDrawingLayer"/> class.
        /// </summary>
        /// <param name="bounds">The bounds.</param>
        public BaseDrawingLayer(Rectangle bounds)
        {
            mBounds = bounds;
            // BuildPath is virtual, so an override runs here before the derived constructor body.
            // It may rely only on mBounds and on field initializers.
            BuildPath();
        }

        /// <summary>
        /// Gets or sets the bounds, rebuilding the shape.
        /// </summary>
        public Rectangle Bounds
        {
            get { return mBounds; }
            set
            {
                mBounds = value;
                BuildPath();
            }
        }

        public Brush Brush
        {
            get { return mBrush; }
            set { mBrush = value; }
        }

        public Pen Pen
        {
            get { return mPen; }
            set { mPen = value; }
        }

        /// <summary>
        /// Paints the shape with the brush and the pen.
        /// </summary>
        public virtual void Paint(PaintEventArgs e)
        {
            // Shape is null when an override builds no path, for example a text layer or an
            // overlay layer.
            if (Shape == null)
                return;

            if (mBrush != null)
                e.Graphics.FillPath(mBrush, Shape);

            if (mPen != null)
                e.Graphics.DrawPath(mPen, Shape);
        }

        /// <summary>
        /// Only the path is disposed here. The brush and pen are not owned by this class: the
        /// default brush is the shared Brushes.White, which must never be disposed. A subclass that
        /// creates its own brush disposes it itself.
        /// </summary>
        public virtual void Dispose()
        {
            if (Shape != null)
                Shape.Dispose();
        }

        /// <summary>
        /// Builds the shape of the layer from its bounds.
        /// </summary>
        protected virtual void BuildPath()
        {
            Shape = new GraphicsPath();
            Shape.AddRectangle(mBounds);
        }

        public GraphicsPath Shape;

        protected Rectangle mBounds;
        protected Brush mBrush = Brushes.White;
        protected Pen mPen = null;
    }

    /// <summary>
    /// A layer showing the part of the circle in its bounds that its
    /// progress (0 to 1000) covers, from the top, clockwise.
    /// </summary>
    public class ProgressDrawingLayer : BaseDrawingLayer
    {
        public ProgressDrawingLayer(Rectangle bounds) : base(bounds)
        {
        }

        /// <summary>
        /// Gets or sets the progress, from 0 to 1000.
        /// </summary>
        public int Progress
        {
            get { return mProgress; }
            set
            {
                mProgress = value;
                BuildPath();
            }
        }

        /// <summary>
        /// Gets or sets how far, in progress units, the shape runs
        /// ahead of the progress.
        /// </summary>
        public int ProgressOffset
        {
            get { return mProgressOffset; }
            set
            {
                mProgressOffset = value;
                BuildPath();
            }
        }

        protected override void BuildPath()
        {
            if (Shape != null)
                Shape.Dispose();
            Shape = new GraphicsPath();

            // The offset lets the drawn shape run ahead of the progress, capped at a full circle.
            // Example: progress 600 plus offset 100 gives 700, a sweep of 252 degrees. A total of
            // 0 or less leaves an empty path, so nothing is drawn.
            int progress = Math.Min(mProgress + mProgressOffset, 1000);
            if (progress <= 0)
                return;

            // In GDI+, angles are measured clockwise from the x axis, so -90 starts the pie at the
            // top.
            Shape.AddPie(mBounds, -90, progress * 360f / 1000);
        }

        protected int mProgress = 0;
        protected int mProgressOffset = 0;
    }

    /// <summary>
    /// A progress layer painted with an image.
    /// </summary>
    public class ProgressDrawingTextureLayer : ProgressDrawingLayer
    {
        public ProgressDrawingTextureLayer(Rectangle bounds, Image image)
            : base(bounds)
        {
            // The layer owns this brush and disposes it in Dispose. It does not dispose the image.
            mBrush = new TextureBrush(image);
        }

        public override void Dispose()
        {
            mBrush.Dispose();
            base.Dispose();
        }
    }
}
