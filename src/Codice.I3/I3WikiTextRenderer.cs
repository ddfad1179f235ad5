/*
 * Lays out wiki-style text in which [[target|label]] draws the label as a link to target. Every
 * other character is plain text, split into words at spaces and newlines. A character-driven state
 * machine tracks the brackets and pipe, collects the target in mCurrentLink and the visible text
 * in mCurrentWord, and flushes words to the base PushContent. The state reached at each flush
 * decides whether the text is styled as a link.
 */
using System.Text;
using System.Drawing;

namespace Codice.I3
{
	public class I3WikiTextRenderer : I3TextRenderer
	{
		public I3WikiTextRenderer(string text,Font font) : base(text,font)
		{
		}

		enum State
		{
			RegularText,
			OpeningLink,
			LinkContent,
			LinkText,
			ClosingLink,
		}

		State mState = State.RegularText;

		Brush mRegularBrush = Brushes.Black;
		Brush mLinkBrush = Brushes.DodgerBlue;
		StringBuilder mCurrentLink = new StringBuilder();
		StringBuilder mCurrentWord = new StringBuilder();

		bool mLastWasSpace = false;


		protected override void UpdateSections(Graphics g)
		{
			if (mText==null || mText == "")
				return;

			// The parse state is reset on each rebuild, because changing Text forces the whole
			// text to be parsed again.
			mState = State.RegularText;
			mCurrentLink = new StringBuilder();
			mLastWasSpace = false;
			
			foreach (char c in mText)
			{
				ProcessChar(g,c);
			}

			// A '[' at the very end of the text is plain text.
			if (mState == State.OpeningLink)
				mCurrentWord.Append('[');

			PushCurrent(g);
		}

		void ProcessChar(Graphics g,char c)
		{ 
			// a single '[' is plain text
			if (mState == State.OpeningLink && c != '[')
			{
				mState = State.RegularText;
				mCurrentWord.Append('[');
			}

			switch (c)
			{

				// these characters break text into words
				case ' ':
				case '\t':
				
					// Only the first space of a run flushes the previous word; the rest join the
					// pending word. So "a  b" pushes "a" and then "  b".
					if (!mLastWasSpace)
						PushCurrent(g);
					mCurrentWord.Append(c);
					mLastWasSpace = true;
					break;

				case '\r':
					break;

				// break line
				case '\n' :
					// A newline always flushes the word and breaks the line, even in the middle of
					// a link.
					PushCurrent(g);
					DoNewLine(g);
					break;

				// link one character
				case '[':
					// The second '[' flushes the plain text before it, so that text is not styled
					// as part of the link.
					if (mState == State.OpeningLink)
					{
						// link open
						PushCurrent(g);
						mState = State.LinkContent;
					}
					else if (mState == State.RegularText)
					{
						mState = State.OpeningLink;
					}
					

					mLastWasSpace = false;
					break;

				case ']':
					// closing link
					if (mState == State.ClosingLink)
					{
						PushCurrent(g);

						mCurrentLink = new StringBuilder();
						mState = State.RegularText;
					}
					else if (mState == State.LinkText)
						mState = State.ClosingLink;
					else
						mCurrentWord.Append(c);

					mLastWasSpace = false;
					break;

				case '|':
					if (mState == State.LinkContent)
						mState = State.LinkText;
					else
						mCurrentWord.Append(c);

					mLastWasSpace = false;
					break;
				default :
					if (mState == State.LinkContent)
						mCurrentLink.Append(c);
					else
						mCurrentWord.Append(c);

					mLastWasSpace = false;
					break;
					
			}
		}

		void PushCurrent(Graphics g)
		{
			string link = mCurrentLink.ToString();
			// Text flushed while in LinkText or ClosingLink is styled as a link, including label
			// words split at spaces.
			bool islink = mState == State.LinkText || mState == State.ClosingLink;
			PushContent(g,mCurrentWord.ToString(),islink?mLinkFont:mBaseFont,
				islink?mLinkBrush:mRegularBrush,link=="" ? null : link);
			mCurrentWord = new StringBuilder();
		}

	}
}
