using System.Drawing;

namespace Codice.I3
{
	public class I3TextSection
	{
		/// <summary>
		/// base render, draw the specified text in the given bounds with the 
		/// given font and brush, font anrd brush can be modified by subclass
		/// </summary>
		public virtual void Paint(Graphics g,int x,int y)
		{
			// Bounds are relative to the caller's origin; x and y offset them.
			g.DrawString(Text,Font,Brush,Bounds.X + x,Bounds.Y + y);
		}
		
		/// <summary>
		/// Leaves Text and Bounds untouched.
		/// </summary>
		public void Set(Font font,Brush b,string link)
		{
			Font = font;
			Brush = b;
			Link = link;
		}

		public Rectangle Bounds;
		public Font Font;
		public string Text;
		public Brush Brush;
		public string Link;

	}
}
