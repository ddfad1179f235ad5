/*
 * Draws a circular progress display by stacking drawing layers. I3LayeredControl fills its clip
 * area with black and then paints each layer in list order, so later layers appear on top.
 * CircularProgressBar builds five layers in its constructor from two resource images, a
 * translucent white text brush and two pens. It pushes every ProgressValue change to its two
 * texture layers and its text layer before repainting. The control owns the layers, brush and pens
 * and releases them in Dispose.
 */
using System;
using Codice.I3;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;

using System.Drawing.Drawing2D;

namespace Codice.I3.CircularProgress
{
    public class I3LayeredControl : Control
    {
        /// <summary>
        /// Exposes the live layer list. Every entry must be a BaseDrawingLayer, since OnPaint and
        /// Dispose cast each item to that type.
        /// </summary>
        public IList Layers
        {
            get
            {
                return mLayers;
            }
        }

        protected ArrayList mLayers = new ArrayList();

        public I3LayeredControl()
        {
            // Opaque stops the base background paint, which is why OnPaint fills the area itself.
            SetStyle(ControlStyles.UserPaint | ControlStyles.Opaque | ControlStyles.DoubleBuffer, true);
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (mLayers != null)
                {
                    foreach (BaseDrawingLayer l in mLayers)
                    {
                        I3Control.TryDisposeObject(l);
                    }
                }
            }
            catch { }

            base.Dispose(disposing);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.FillRectangle(Brushes.Black, e.ClipRectangle);

            foreach (BaseDrawingLayer l in mLayers)
            {
                l.Paint(e);
            }
        }
    }

    public class CircularProgressBar : I3LayeredControl
    {
        public int Radius
        {
            get
            {
                return mRadius;
            }
            set
            {
                mRadius = value;
                Invalidate();
            }
        }

        public int ProgressValue
        {
            get
            {
                return mProgress;
            }
            set
            {
                mProgress = value;
                mLayer1.Progress = value;
				mLayer2.Progress = value;
				mLayer3.Progress = value;
                Invalidate();
            }
        }

        public CircularProgressBar() : base()
        {
            // Must run first: it creates the labels whose images size and fill the texture layers.
            InitializeComponent();

            // Every layer is sized from the first image. With a 200x200 image, r becomes
            // (21,19,160,160) for the outer circle and (51,49,100,100) for the dotted inner one
            // after the offset and the two inflates below.
            Rectangle r = new Rectangle(0, 0, label1.Image.Width, label1.Image.Height);

			mLayer1 = new ProgressDrawingTextureLayer(r, label1.Image);
			mLayer2 = new ProgressDrawingTextureLayer(r, label2.Image);
			mLayer2.ProgressOffset = 15;
			mL3Brush = BaseTheme.CreateBrush(Color.FromArgb(127, 255, 255, 255));
			mLayer3 = new ProgressDrawingTextLayer(r);
			mLayer3.Brush = mL3Brush;

			r.Offset(1, -1);
			r.Inflate(-20, -20);

            mL4Pen = new Pen(Color.FromArgb(200, 105, 61, 223), 2);
            mLayer4 = new CircleLayer(r);
			mLayer4.Pen = mL4Pen;

			r.Inflate(-30, -30);

            mL5Pen = new Pen(Color.FromArgb(200, 255, 255, 223), 2);
            mL5Pen.DashStyle = DashStyle.Dot;
            mLayer5 = new CircleLayer(r);
            mLayer5.Pen = mL5Pen;

			// Add the layers
			Layers.Add(mLayer4);
            Layers.Add(mLayer5);
			// The circles were added first, so they sit beneath both textures, and the text layer
			// goes last, on top.
			Layers.Add(mLayer1);
			Layers.Add(mLayer2);
			Layers.Add(mLayer3);
		}

		private void InitializeComponent() {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CircularProgressBar));
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();

			this.label1.Image = (System.Drawing.Image)(resources.GetObject("label1.Image"));
			this.label1.Location = new System.Drawing.Point(17, 17);
			this.label1.Name = "label1";
			this.label1.TabIndex = 0;
			this.label1.Text = "label1";

			this.label2.Image = (System.Drawing.Image)(resources.GetObject("label2.Image"));
			this.label2.Location = new System.Drawing.Point(17, 54);
			this.label2.Name = "label2";

			this.label2.TabIndex = 0;
			this.label2.Text = "label2";

            this.Name = "I3CircularProgress";
		}



		protected override void Dispose(bool disposing)
		{
			// These are disposed before base.Dispose releases the layers that hold references to
			// them.
			I3Control.TryDisposeObject(mL3Brush);
			I3Control.TryDisposeObject(mL4Pen);
			I3Control.TryDisposeObject(mL5Pen);

			base.Dispose(disposing);
		}

		protected int mProgress = 0;
		protected int mRadius = 100;



		protected ProgressDrawingLayer mLayer1;
		protected ProgressDrawingLayer mLayer2;
		protected ProgressDrawingTextLayer mLayer3;
		protected CircleLayer mLayer4;
		protected CircleLayer mLayer5;

		private Brush mL3Brush;

		private Pen mL4Pen;
		private Pen mL5Pen;

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
    }
}
