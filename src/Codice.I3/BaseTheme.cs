using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Codice.I3
{
	/// <summary>
    /// When implementing themes you have to decide how to
    /// implement the interfaces of this object. The idea is to
    /// have rectangle calculating and drawing separated.
	/// </summary>
    public abstract class BaseTheme : IDisposable
	{
        #region Class object creation helpers

        // This helpers were created to allow rendering instances and colors
        // without knowledge about rendering platform (GDI/GDI+).

        /// <summary>
        /// Creates a solid brush.
        /// </summary>
        /// <param name="color">Color identifier.</param>
        /// <returns>New brush.</returns>
        public static Brush CreateBrush(Color color)
        {
            // Returns a new brush on every call; the caller owns it and must dispose it, as
            // SolidBrush holds a GDI+ handle.
            return new SolidBrush(color);
        }

        #endregion

        #region Class creation methods

        // Methods to allow custom objects creation within themes.

        public abstract Color GetThemeColor(ThemeColor color);
        public abstract Brush CreateThemeBrush(ThemeColor color);
        public abstract Image GetGlyph(I3Glyph glyph);
        #endregion

        #region Drawing methods
        // Painting theme methods.

        public abstract void DrawMarkerBorder(Graphics g, Rectangle r);
        /// <summary>
        /// Bounds are calculated without a Graphics, so layout can be worked out apart from
        /// painting. The result is given for the component within controlBounds.
        /// </summary>
        public abstract Rectangle GetComponentBounds(
            I3Component component, Rectangle controlBounds);
        public abstract int GetThemeMetric(I3Metric target);
        public abstract void DrawControlBorder(Graphics g, Rectangle target);
        public abstract void DrawButtonBorder(
            Graphics g, Rectangle target, bool enabled, bool isDefaultButton);
        public abstract void DrawButtonInnerBorder(
            Graphics g,
            Rectangle target,
            Color buttonBackColor,
            bool drawInsideButton);
        public abstract void FillControlBackground(
            Graphics g,
            Rectangle r);
        public abstract void FillButtonBackground(
            Graphics g,
            Rectangle r,
            Brush backBrush);
        public abstract void SetupGraphics(Graphics g);
        /// <summary>
        /// Region is disposable like Brush, so callers that keep the returned region need to free
        /// it.
        /// </summary>
        public abstract Region GetControlRegion(Rectangle controlRectangle);
        /// <summary>
        /// Each theme needs also allocate resources that can't
        /// be managed by the .NET framework: brushes, graphics... and to
        /// avoid memory leaks, each theme must free its resources. Call
        /// this method whenever you dispose any component of the theme.
        /// </summary>
        public abstract void Dispose();
        #endregion
	}
}
