/*
 * Ignores mText and pushes a fixed series of words with mixed fonts, brushes and one link, which
 * exercises the base class's section splitting and line wrapping.
 */
using System.Drawing;

namespace Codice.I3
{
	public class I3TestTextRenderer : I3TextRenderer
	{
		public I3TestTextRenderer(string text,Font font) : base(text,font)
		{
		}

		/// <summary>
		/// This renderer owns the font and releases it in Dispose before the base class disposes
		/// the link font.
		/// </summary>
		Font mLargeBoldFont= new Font("Arial",56,FontStyle.Bold);

		public override void Dispose()
		{
			mLargeBoldFont.Dispose();
			base.Dispose();
		}

		protected override void UpdateSections(Graphics g)
		{
			PushContent(g,"Primera",mLargeBoldFont,Brushes.Black,null);
			PushContent(g," palabra",mBaseFont,Brushes.Black,null);
			// " del" and " " use the same font, brush and null link, so PushContent adds them to
			// one section unless wrapping splits them. "conjunto" and " largo" likewise share
			// "link1".
			PushContent(g," del",mBaseFont,Brushes.Yellow,null);
			PushContent(g," ",mBaseFont,Brushes.Yellow,null);
			PushContent(g,"conjunto",mLinkFont,Brushes.Blue,"link1");
			PushContent(g," largo",mLinkFont,Brushes.Blue,"link1");
			PushContent(g," de",mBaseFont,Brushes.Red,null);
			PushContent(g," todas",mBaseFont,Brushes.Orange,null);
			PushContent(g," las",mBaseFont,Brushes.Black,null);
			PushContent(g," que",mBaseFont,Brushes.Magenta,null);
			PushContent(g," hay",mBaseFont,Brushes.Black,null);
			PushContent(g," que",mBaseFont,Brushes.Black,null);
			PushContent(g," meter.",mBaseFont,Brushes.Black,null);
		}	
	}
}
