/*
 * Splits the text into words and lays them out through the base PushContent, reading it one
 * character at a time with a small state machine that tells plain text from tags. Inside a tag,
 * only the value of an href attribute in double quotes is kept. That value becomes the link for
 * the words that follow, until a closing tag clears it. Words build up in mCurrentWord and are
 * flushed at spaces, newlines, a '<' and the end of the text, using the link font and brush while
 * a link is set.
 */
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

		Brush mRegularBrush = Brushes.Black;
		Brush mLinkBrush = Brushes.DodgerBlue;

		StringBuilder mCurrentWord = new StringBuilder();
		StringBuilder mCurrentTag = new StringBuilder();

		/// <summary>
		/// Gets the tag name gathered so far each time a space ends a tag name, as in "&lt;a href".
		/// </summary>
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

			// Flushes the last word, which no space or newline ended.
			PushCurrent(g);
		}

		void ProcessChar(Graphics g,char c)
		{ 
			switch (c)
			{

				// these characters break text into words
				case ' ':
				case '\t':

					// The first space after "<a" ends the tag name, so parsing moves on to
					// attributes and the name "a" is saved.
					if (mState == States.OpeningTag)
					{
						mState=States.TagAttribute;
						PushState();
					}

					// Spaces between attributes throw away any partial attribute name.
					if (mState == States.TagAttribute)
					{
						mCurrentWord = new StringBuilder();
						break ;
					}

					// In plain text, a space ends the previous word and then starts the next word.
					// Spaces therefore lead a word, and PushContent trims them when that word
					// wraps to a new line.
					if (mState == States.RegularText)
						PushCurrent(g);

					if (mState == States.RegularText || mState == States.TagAttValue)
						PushChar(c);
					break;

				case '\r':
					break;

				// break line
				case '\n' :
					// Newlines inside a tag are ignored.
					if (mState == States.RegularText)
					{
						PushCurrent(g);
						DoNewLine(g);
					}
					break;

				case '<' :
					// Flushes the pending word before the tag, so a style change only applies to
					// the words after it.
					PushCurrent(g);
					mState = States.OpeningTag;
					break;
				case '/' :
					if (mState == States.OpeningTag)
						mState = States.ClosingTag;
					else if (mState == States.RegularText || mState == States.TagAttValue)
						PushChar(c);
					break;

				case '>' :
					// A '>' outside a tag is kept as literal text.
					if (mState == States.RegularText)
					{
						PushChar(c);
						break;
					}
					if (mState == States.ClosingTag)
						mCurrentLink = null;
					// Drops any attribute text gathered inside the tag, for example the "foo" of
					// class="foo", which is never used.
					mCurrentWord = new StringBuilder();
					mState = States.RegularText;
					break;

				case '=' :
					if (mState == States.TagAttribute)
					{
						// get name of parameter
						string p = mCurrentWord.ToString().Trim();

						// For any other name, the state stays TagAttribute, so that attribute's
						// quoted value is collected and later thrown away.
						if (p == "href")
							mState = States.TagBeginValue;

						mCurrentWord = new StringBuilder();
					}
					else if (mState == States.RegularText || mState == States.TagAttValue)
						PushChar(c);
					break;

				case '"' :
					if (mState == States.TagBeginValue)
					{
						// Trace for <a href="x">: '=' after "href" gives TagBeginValue, this quote
						// gives TagAttValue, 'x' is collected, and the closing quote sets
						// mCurrentLink to "x".
						mState = States.TagAttValue;
						break;
					}

					if (mState == States.TagAttValue)
					{
						mCurrentLink = mCurrentWord.ToString();
						mCurrentWord = new StringBuilder();
						mState = States.TagAttribute;
					}
					else if (mState == States.RegularText)
						PushChar(c);
					break;

				
				// Characters in a closing tag, or between '=' and the opening quote, are dropped.
				default :
					if (mState == States.OpeningTag)
						mCurrentTag.Append(c);
					else if (mState != States.ClosingTag && mState != States.TagBeginValue)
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

		void PushCurrent(Graphics g)
		{
			// An empty word adds no content, so repeated delimiters do not create empty pushes.
			if (mCurrentWord.Length == 0)
				return;

			bool islink = mCurrentLink != null;
			PushContent(g,mCurrentWord.ToString(),islink?mLinkFont:mBaseFont,
				islink?mLinkBrush:mRegularBrush,mCurrentLink);
			mCurrentWord = new StringBuilder();
		}
	}
}
