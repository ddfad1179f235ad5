#region Using directives


#endregion

namespace Codice.I3.CircularProgress
{
    /// <summary>
    /// Segment with an empty caption whose only role is to take up relative length.
    /// </summary>
    public class ProgressSpacingSegment : ProgressSegment
    {
        //////////////////////////////////////////////////////////////////////
        // ProgressSpacingSegment: Methods

        /// <summary>
        /// Initializes a new instance of the <see cref="ProgressSpacingSegment"/>.
        /// </summary>
        /// <param name="relativelength"></param>
        public ProgressSpacingSegment(int relativelength) : base("", relativelength) { }
    }
}
