/*
 * Draws a circular progress display as a stack of layers: a ring split into captioned segments
 * over a gray copy of the same segments, a one-segment inner ring, caption and percent text, a
 * dotted circle and an image overlay. Setting Segments rebuilds every layer through UpdateSegments
 * and then selects the first segment, which the progress and caption setters then act on. The gray
 * copies are set to progress 1000, which the percent text shows as 100 percent. With
 * SyncInOutProgress on, inner and outer progress are written together. Finish swaps the gradient
 * brush of the inner and outer rings.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using static Codice.I3.I3Control;

namespace Codice.I3.CircularProgress
{
	public class I3SegmentedProgress : I3LayeredControl
	{

		#region private members
		/// <summary>
		/// Gray copy of the segments, each at progress 1000; null exactly when mForegroundLayer is
		/// null.
		/// </summary>
		protected SegmentedProgressLayer mBackgroundLayer;
		protected SegmentedProgressLayer mForegroundLayer;
		protected SegmentedProgressLayer mInnerLayer;

		/// <summary>
		/// Outer radius in pixels that every layer rectangle is derived from; the outer square is
		/// 2*mRadius wide, 200 by 200 by default.
		/// </summary>
		protected int mRadius = 100;
		protected int mProgress = 0;

		/// <summary>
		/// Clamped only at the top; see CurrentSegmentIndex.
		/// </summary>
		protected int mCurrentSegmentIndex = 0;
		/// <summary>
		/// Segment that OuterSegmentProgress and CurrentSegmentCaption read and write; null until
		/// Segments is first assigned, because the constructor does not set CurrentSegmentIndex.
		/// </summary>
		protected ProgressSegment mCurrentProgressSegment = null;

		protected TextLayer mCaptionLayer;
		protected TextLayer mPercentLayer;
		/// <summary>
		/// Sole segment of mInnerLayer, replaced on every UpdateSegments call, so it starts over
		/// with each new Segments array.
		/// </summary>
		protected ProgressSegment mInnerSegment;

		Brush mForeBrush;
		Brush mBackgroundBrush;
		/// <summary>
		/// Created only by Finish and null until then.
		/// </summary>
		Brush mFinishBrush;
		Pen mCirclePen;
		#endregion

		/// <summary>
		/// When true, a write to either progress property updates both the current outer segment
		/// and the inner segment.
		/// </summary>
		private bool mSyncInOutProgress = true;
		public bool SyncInOutProgress
		{
			get { return mSyncInOutProgress; }
			set { mSyncInOutProgress = value; }
		}

		#region public properties

        /// <summary>
        /// Values past the end are clamped to the last segment, so an empty array gives -1 and no
        /// segment is chosen. A negative value is stored but leaves the previous segment and
        /// caption in place. Choosing a segment copies its caption into the caption layer.
        /// </summary>
        public int CurrentSegmentIndex
        {
            get { return mCurrentSegmentIndex; }
            set 
            {
                mCurrentSegmentIndex = value;
                if (this.Segments == null)
                    return;

                if (mCurrentSegmentIndex >= this.Segments.Length)
                    mCurrentSegmentIndex = this.Segments.Length - 1;

                if (mCurrentSegmentIndex > -1)
                {
                    mCurrentProgressSegment = this.Segments[mCurrentSegmentIndex];
                    mCaptionLayer.Text = mCurrentProgressSegment.Caption;
                }
            }
        }

        /// <summary>
        /// With sync on, the write goes through OuterSegmentProgress, so nothing changes while no
        /// outer segment is current.
        /// </summary>
        public int InnerSegmentProgress
        {
            get { return mInnerSegment.Progress; }
            set
            {
                if (mSyncInOutProgress)
                {
                    this.OuterSegmentProgress = value;
                    return;
                }

                mInnerSegment.Progress = value;
                
                this.RefreshProgress();
            }
        }

        public int OuterSegmentProgress
        {
            // -1 tells callers that no segment is current.
            get { return mCurrentProgressSegment == null ? -1 : mCurrentProgressSegment.Progress; }
            set
            {
                // Without a current segment the write is dropped, and so is the synced inner
                // value.
                if (mCurrentProgressSegment == null)
                    return;

                mCurrentProgressSegment.Progress = value;

                if (mSyncInOutProgress)
                    mInnerSegment.Progress = value;

                this.RefreshProgress();
            }
        }

        /// <summary>
        /// Refreshes both progress rings and rewrites the percent text using integer division, so
        /// progress 555 is shown as 55 percent.
        /// </summary>
        private void RefreshProgress()
        {
            if (mForegroundLayer != null)
                mForegroundLayer.Refresh();
            if (mInnerLayer != null)
                mInnerLayer.Refresh();
            if (mPercentLayer != null)
                mPercentLayer.Text = String.Format("{0:0.}%", this.InnerSegmentProgress / 10);

            base.Invalidate();
        }

		public string CurrentSegmentCaption
        {
            get { return mCurrentProgressSegment == null ? "" : mCurrentProgressSegment.Caption; }
            set 
            {
                if (mCurrentProgressSegment == null)
                    return;

                // Stored in the segment as well as the caption layer, so selecting the segment
                // again restores it.
                mCurrentProgressSegment.Caption = value;
                mCaptionLayer.Text = value;
                base.Invalidate();
            }
        }

		/// <summary>
		/// Starts empty, so the constructor builds layers for zero segments.
		/// </summary>
		protected ProgressSegment[] mSegments = new ProgressSegment[0];
        public ProgressSegment[] Segments
        {
            get { return mSegments; }
            set 
            {
                mSegments = value; 
                    
                // UpdateSegments runs first because it creates a new caption layer; selecting
                // index 0 afterwards writes the first caption into that new layer. When value is
                // null, the index setter returns early and the previous current segment remains.
                this.UpdateSegments();
                this.CurrentSegmentIndex = 0;
            }
        }
		#endregion

		#region constructors/destructors
	
        public I3SegmentedProgress()
        {
            // Must run before UpdateSegments, which reads label1's image for the overlay layer.
            this.InitializeComponent();
 
            // Vertical gradient over the 200 by 200 outer square; the outer and inner rings share
            // it until Finish replaces it.
            mForeBrush = new System.Drawing.Drawing2D.LinearGradientBrush(GetOuterRectangle(),
                System.Drawing.Color.FromArgb(245, 189, 115),
                System.Drawing.Color.FromArgb(137, 81,  7),
                90);

            mBackgroundBrush = BaseTheme.CreateBrush(Color.FromArgb(120, Color.Gray));
            mCirclePen = new Pen(Color.FromArgb(200, 255, 255, 223), 2);
            mCirclePen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;

            this.UpdateSegments();
        }

		protected override void Dispose( bool disposing )
		{
            TryDisposeObject(mForeBrush);
            TryDisposeObject(mBackgroundBrush);
            TryDisposeObject(mCirclePen);
            TryDisposeObject(mFinishBrush);
          
            base.Dispose(disposing);
		}
		#endregion

        
        #region private methods

		private Label label1;
		/// <summary>
		/// label1 is never added to Controls; it only holds the image loaded from resources for the
		/// overlay layer.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(I3SegmentedProgress));
			this.label1 = new System.Windows.Forms.Label();
			// 
			// label1
			// 
			this.label1.Image = ((System.Drawing.Image)(resources.GetObject("label1.Image")));
			this.label1.Location = new System.Drawing.Point(17, 17);
			this.label1.Name = "label1";
			this.label1.TabIndex = 0;
			this.label1.Text = "label1";
		}
		
		/// <summary>
		/// Builds same-length copies that keep the caption and relative length but are set to
		/// progress 1000; null input gives null.
		/// </summary>
		protected ProgressSegment[] CreateBackgroundSegments(ProgressSegment[] source)
        {
            if (source == null)
                return null;

            ProgressSegment[] ret = new ProgressSegment[source.Length];

            for (int i = 0; i < source.Length; i++)
            {
                ProgressSegment sourceSegment = source[i];
                ProgressSegment seg = new ProgressSegment(sourceSegment.Caption, sourceSegment.RelativeLength);
                seg.Progress = 1000;

                ret[i] = seg;
            }

            return ret;
        }

        protected Rectangle GetOuterRectangle()
        {
            return new Rectangle(0, 0, this.mRadius * 2, this.mRadius * 2);
        }

        /// <summary>
        /// Makes a 10-pixel ring running from radius mRadius in to mRadius-10 (100 to 90 by
        /// default) over the outer square; returns null for null segments.
        /// </summary>
        protected SegmentedProgressLayer GetOuterLayer(ProgressSegment[] segments)
        {
            if (segments == null)
                return null;

            Rectangle rectangle = GetOuterRectangle();
            SegmentedProgressLayer layer = new SegmentedProgressLayer(rectangle);
            layer.OuterRadius = this.mRadius;
            layer.InnerRadius = this.mRadius - 10;
            layer.SegmentOffsetAngle = 5;
            layer.Segments = segments;
            layer.Brush = mForeBrush;
            layer.Pen = null;

            return layer;
        }


        /// <summary>
        /// The square shrinks 20 pixels on each side, to (20, 20, 160, 160) by default, giving a
        /// ring from radius 80 in to 70 that holds one segment of relative length 1.
        /// </summary>
        protected void CreateInnerLayer()
        {
            Rectangle rectangleOuter = GetOuterRectangle();
            int iOffset = 20;
            rectangleOuter.Inflate(-iOffset, -iOffset);
            mInnerLayer = new SegmentedProgressLayer(rectangleOuter);
            mInnerSegment = new ProgressSegment("", 1);

            mInnerLayer.OuterRadius = this.mRadius - iOffset;
            mInnerLayer.InnerRadius = mInnerLayer.OuterRadius - 10;
            mInnerLayer.Brush = mForeBrush;
            mInnerLayer.Pen = null;
            mInnerLayer.Segments = new ProgressSegment[] { mInnerSegment };
        }

        /// <summary>
        /// Rectangle is a value type, so moving rectangle after creating the caption layer does not
        /// move that layer. With mRadius 100 the caption box is (20, 100, 160, 40), and the percent
        /// box, 30 pixels higher, is (20, 70, 160, 40).
        /// </summary>
        protected void CreateCaptionLayers()
        {
            Rectangle rectangle = GetOuterRectangle();
            rectangle.Inflate(-20, -80);
            rectangle.Offset(0, 20);
            mCaptionLayer = new TextLayer(rectangle);
            mCaptionLayer.Font = new Font(FontFamily.GenericSansSerif, 9);
            mCaptionLayer.Brush = Brushes.White;

            rectangle.Offset(0, -30);
            mPercentLayer = new TextLayer(rectangle);
            mPercentLayer.Font = new Font(FontFamily.GenericSansSerif, 20);
            mPercentLayer.Brush = Brushes.White;
        }

        /// <summary>
        /// Rebuilds every layer from mSegments and replaces the whole layer list; any brush set by
        /// Finish is dropped, since the new rings use mForeBrush.
        /// </summary>
        protected void UpdateSegments()
        {
            mForegroundLayer = GetOuterLayer(mSegments);
            mBackgroundLayer = GetOuterLayer(CreateBackgroundSegments(mSegments));

            if (mBackgroundLayer != null)
            {
                mBackgroundLayer.Brush =  mBackgroundBrush;
                mBackgroundLayer.InnerRadius = mBackgroundLayer.OuterRadius - 10;
            }

            CreateInnerLayer();
            CreateCaptionLayers();

            // Both outer layers derive from mSegments and are null together, so the crossed null
            // checks add both or neither. The background goes into the list before the foreground.
            base.mLayers.Clear();
            if (mForegroundLayer != null)
                base.mLayers.Add(mBackgroundLayer);
            if (mBackgroundLayer != null)
                base.mLayers.Add(mForegroundLayer);

            base.mLayers.Add(mInnerLayer);

            base.mLayers.Add(mCaptionLayer);
            base.mLayers.Add(mPercentLayer);

            // Dotted circle on the square shrunk 40 pixels per side, (40, 40, 120, 120) by
            // default.
            Rectangle rectangle = GetOuterRectangle();
            rectangle.Inflate(-40, -40);
            CircleLayer layer = new CircleLayer(rectangle);
            layer.Pen = mCirclePen;
            base.mLayers.Add(layer);

            // The overlay draws label1's image at its own size, shifted to (-1, -4).
            OverlayLayer overlayLayer = new OverlayLayer(GetOuterRectangle(), this.label1.Image);
            overlayLayer.DestinationRectangle = new System.Drawing.Rectangle(-1, -4, 
                this.label1.Image.Width, 
                this.label1.Image.Height);
            base.mLayers.Add(overlayLayer);
		}


		/// <summary>
		/// Can be called repeatedly, because each call disposes the previous finish brush first.
		/// The gray background ring keeps its own brush.
		/// </summary>
		public void Finish( Color topColor, Color bottomColor )
		{
			TryDisposeObject( mFinishBrush );

			mFinishBrush = new System.Drawing.Drawing2D.LinearGradientBrush( GetOuterRectangle( ),
			  topColor,
			  bottomColor,
			  90 );

			mInnerLayer.Brush = mFinishBrush;
            if (mForegroundLayer != null)
                mForegroundLayer.Brush = mFinishBrush;
			
			Invalidate( );
		}
        #endregion
	}
}
