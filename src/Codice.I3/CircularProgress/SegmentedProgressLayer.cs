#region Using directives

using System;
using System.Drawing.Drawing2D;
using System.Drawing;

#endregion

namespace Codice.I3.CircularProgress
{
    /// <summary>
    /// A ring split into segments in proportion to RelativeLength, laid out clockwise from the top.
    /// Each segment is filled from its start in proportion to Progress / 1000.
    /// </summary>
    public class SegmentedProgressLayer
        : BaseDrawingLayer
    {
        //////////////////////////////////////////////////////////////////////
        // SegmentedProgressLayer: Methods

        /// <summary>
        /// Initializes a new instance of the <see cref="SegmentedProgressLayer"/> class.
        /// </summary>
        /// <param name="bounds">The bounds.</param>
        public SegmentedProgressLayer(Rectangle bounds)
            : base(bounds)
        {
        }

        /// <summary>
        /// Refreshes this instance.
        /// </summary>
        public void Refresh()
        {
            // Call this after changing a segment's Progress in place. The array is shared, so
            // nothing else notices the change.
            BuildPath();
        }

        /// <summary>
        /// Sets the segments.
        /// </summary>
        public ProgressSegment[] Segments
        {
            get
            {
                return mSegments;
            }
            set
            {
                // The array is not copied. The caller's segments stay live and are read again on
                // every rebuild.
                mSegments = value;
                BuildPath();
            }
        }

        /// <summary>
        /// Sets the outer radius.
        /// </summary>
        public int OuterRadius
        {
            get
            {
                return mOuterRadius;
            }
            set
            {
                mOuterRadius = value;
                BuildPath();
            }
        }
        /// <summary>
        /// Sets the inner radius.
        /// </summary>
        public int InnerRadius
        {
            get
            {
                return mInnerRadius;
            }
            set
            {
                mInnerRadius = value;
                BuildPath();
            }
        }

        /// <summary>
        /// Sets the Angle which will be separating a segment from another.
        /// </summary>
        public int SegmentOffsetAngle
        {
            get
            {
                return mSegmentOffsetAngle;
            }
            set
            {
                mSegmentOffsetAngle = value;
                BuildPath();
            }
        }

        /// <summary>
        /// Updates the <see cref="mTotalLength"/> instance variable value.
        /// </summary>
        protected void UpdateTotalLength()
        {
            // Null entries add no length. AddSegment and BuildPath skip them too.
            mTotalLength = 0;

            if (mSegments == null)
                return;

            foreach (ProgressSegment segment in mSegments)
            {
                if (segment != null)
                    mTotalLength += segment.RelativeLength;
            }
        }

        /// <summary>
        /// Adds a <see cref="ProgressSegment"/> to this <see cref="SegmentedProgressLayer"/>, and
        /// returns its angle length if it is not a <see cref="ProgressSpacingSegment"/>.
        /// </summary>
        /// <param name="s"></param>
        /// <param name="startingAngle"></param>
        /// <returns></returns>
        protected float AddSegment(ProgressSegment s, float startingAngle)
        {
            if (s == null)
                return 0f;

            // Example: lengths 1 and 2 give a total of 3, so the segments span 120 and 240
            // degrees. With a 5 degree gap, they show 115 and 235. Progress 500 on the first fills
            // 57.5 degrees.
            float segmentAngleLength = ((float)(s.RelativeLength * 360) / mTotalLength);

            // The gap is taken from the tail of each segment, which separates it from the next. A
            // segment narrower than the gap shows nothing.
            float displayableAngleLength = segmentAngleLength - mSegmentOffsetAngle;
            if (displayableAngleLength < 0)
                displayableAngleLength = 0;
            float progressAngle = s.Progress * displayableAngleLength / 1000;

            // Spacing segments take up angle but draw nothing.
            if (s is ProgressSpacingSegment == false)
            {
                // The sector is built around the origin so the rotation pivots on the ring's
                // centre. The matrix then rotates first and translates to the centre of mBounds.
                Rectangle outerBounds = new Rectangle(-mOuterRadius, -mOuterRadius, mOuterRadius * 2, mOuterRadius * 2);

                Rectangle innerBounds = outerBounds;
                innerBounds.Inflate(mInnerRadius - mOuterRadius, mInnerRadius - mOuterRadius);

                GraphicsPath path = new GraphicsPath();
                // The inner arc is traced backwards to angle 0, then a line runs out to the outer
                // radius, then the outer arc goes forwards. Together they close one filled ring
                // sector.
                path.AddArc(innerBounds, progressAngle, -progressAngle);
                path.AddLine(mInnerRadius, 0, mOuterRadius, 0);
                path.AddArc(outerBounds, 0, progressAngle);
                path.CloseFigure();

                Matrix m = new Matrix();
                m.Translate(mOuterRadius + mBounds.X, mOuterRadius + mBounds.Y);
                m.Rotate(startingAngle);

                path.Transform(m);

                Shape.AddPath(path, false);
                path.Dispose();
                m.Dispose();
            }

            // The full angle, gap included, is returned so the next segment starts after the gap.
            return segmentAngleLength;
        }

        /// <summary>
        /// Builds the path dependent on the values set for the <see cref="SegmentedProgressLayer"/>.
        /// </summary>
        protected override void BuildPath()
        {
            // The base constructor calls this before any segments exist, so Shape stays null until
            // Segments is set.
            if (mSegments == null)
                return;

            UpdateTotalLength();

            if (Shape != null)
                Shape.Dispose();
            Shape = new GraphicsPath();

            // -90 is the top. When all segments are non-null, the angles add up to a full turn.
            float startingAngle = -90;

            foreach (ProgressSegment s in mSegments)
            {
                startingAngle += AddSegment(s, startingAngle);
            }
        }
        protected ProgressSegment[] mSegments;

        protected int mOuterRadius = 100;
        protected int mInnerRadius = 80;
        protected int mSegmentOffsetAngle = 0;
        protected int mTotalLength = 0;
    }
}
