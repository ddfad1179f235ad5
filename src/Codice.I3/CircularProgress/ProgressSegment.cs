#region Using directives

using System;

#endregion

namespace Codice.I3.CircularProgress
{
    /// <summary>
    /// Named segment of a circular progress display. Its share is RelativeLength weighed against
    /// the other segments, and Progress is stored without any range check.
    /// </summary>
    public class ProgressSegment
    {
        //////////////////////////////////////////////////////////////////////
        // ProgressSegment: Methods

        /// <summary>
        /// Initializes a new instance of the <see cref="ProgressSegment"/> class.
        /// </summary>
        /// <param name="caption">The caption.</param>
        /// <param name="relativeLength">Length of the relative.</param>
        public ProgressSegment(string caption, int relativeLength)
        {
            mCaption = caption;
            mRelativeLength = relativeLength;
        }

        //////////////////////////////////////////////////////////////////////
        // ProgressSegment: Methods

        /// <summary>
        /// Gets or sets the caption.
        /// </summary>
        /// <value>The caption.</value>
        public string Caption
        {
            get { return mCaption; }
            set { mCaption = value; }
        }

        /// <summary>
        /// Gets or sets the progress.
        /// </summary>
        /// <value>The progress.</value>
        public int Progress
        {
            get { return mProgress; }
            set { mProgress = value; }
        }

        /// <summary>
        /// Gets or sets the length of the relative.
        /// </summary>
        /// <value>The length of the relative.</value>
        public int RelativeLength
        {
            get { return mRelativeLength; }
            set { mRelativeLength = value; }
        }

        protected string mCaption;
        protected int mProgress = 0;
        /// <summary>
        /// Placeholder only, because the constructor always overwrites it. Zero or negative lengths
        /// are accepted as given.
        /// </summary>
        protected int mRelativeLength = 1;
    }
}
