using System;
using System.Drawing;
using System.Collections;
using System.Text;

namespace Codice.I3
{
	public class I3HtmlTextRenderer : I3TextRenderer
	{
		public I3HtmlTextRenderer(string text,Font font) : base(text,font)
		{
		}

		string mCurrentLink;

		StringBuilder mCurrentWord = new StringBuilder();
		StringBuilder mCurrentTag = new StringBuilder();

		Stack mStates = new Stack();

		enum States { RegularText, OpeningTag, ClosingTag, TagAttribute, TagBeginValue, TagAttValue }
		States mState = States.RegularText;

		protected override void UpdateSections(Graphics g)
		{
			if (mBaseFont == null)
				throw new Exception("BaseFont not set, can't render");

			foreach (char c in mText)
			{
				ProcessChar(g,c);
			}
		}

		void ProcessChar(Graphics g,char c)
		{ 
			switch (c)
			{

				// these characters break text into words
				case ' ':
				case '\t':

					if (mState == States.OpeningTag)
					{
						mState=States.TagAttribute;
						PushState();
					}

					if (mState == States.TagAttribute)
						break ;

					PushChar(c);					
					break;

				case '\r':
					break;

				// break line
				case '\n' :
					break;

				case '<' :
					mState = States.OpeningTag;
					break;
				case '/' :
					if (mState == States.OpeningTag)
						mState = States.ClosingTag;
					break;

				case '>' :
					mState = States.RegularText;
					break;

				case '=' :
					if (mState == States.TagAttribute)
					{
						// get name of parameter
						string p = mCurrentWord.ToString().Trim();

						if (p == "href")
							mState = States.TagBeginValue;
					}
					break;

				case '"' :
					if (mState == States.TagBeginValue)
						break;

					if (mState == States.TagAttValue)
					{
						mCurrentLink = mCurrentWord.ToString();
						mState = States.TagAttribute;
					}
					break;

				
				default :
					PushChar(c);		
					break;
					
			}


		}

		protected void PushState()
		{
			mStates.Push(mCurrentTag.ToString());
			mCurrentTag = new StringBuilder();
		}

		protected void PushChar(char c)
		{
			mCurrentWord.Append(c);
		}
	}
}
