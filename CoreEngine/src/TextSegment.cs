/*
 * Breaks one paragraph's text into sentences, then splits each sentence into prose and
 * quoted-dialog fragments, and searches those fragments for words or phrases. BreakDownProse must
 * run before Contains, because Contains only looks at the Sentences it fills. Quote characters
 * depend on Config.AssumeSmartQuotes: curly opening and closing quotes, or one straight quote that
 * serves as both.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Core.Common;
using DevExpress.XtraRichEdit.API.Native;

namespace Core.Engine
{
	public class TextSegment
	{
		public ISmartParagraph Paragraph { get; set; }
		public List<Sentence> Sentences { get; set; }
		public List<string> SentenceFragments { get; set; }


		public TextSegment(ISmartParagraph paragraph)
		{
			Paragraph = paragraph;
			Sentences = new List<Sentence>();
			SentenceFragments = new List<string>();
		}

		/// <summary>
		/// Records a hit in List for every fragment of every sentence that holds s, so one sentence
		/// can add several entries; returns whether anything matched.
		/// </summary>
		public bool Contains(string s, DataList List, bool bCaseSensitive = false, string sSecondValue = "")
		{
			string orgSearchString = s;
			bool bFound = false;

			s = " " + s.Trim() + " ";
			if (bCaseSensitive == false)
				s = s.ToLower();

			foreach (var sentence in this.Sentences)
			{
				string sSentence = string.Empty;

				foreach (var str in sentence.AllFragments)
				{
					sSentence = " " + str + " ";

					if (bCaseSensitive == false)
						sSentence = sSentence.ToLower();

					// Padding both sides with spaces means only space-bounded matches count: " the
					// " is not found in " other ".
					if (sSentence.IndexOf(s, StringComparison.Ordinal) != -1)
					{
						List.Add(Paragraph, orgSearchString, 1, StringsHelper.WordCount(orgSearchString), sentence.TheSentence, sSecondValue);
						bFound = true;
					}
				}
			}

			return bFound;
		}

		/// <summary>
		/// Appends to Sentences without clearing it. Outside quotes, '.', '?' or '!' ends a
		/// sentence; inside quotes, only a closing quote right after one of those ends it.
		/// </summary>
		private void BuildSentenceList()
		{
			char DoubleQuoteChar = Config.AssumeSmartQuotes ? '”' : '\"';
			char DoubleQuoteChar1 = Config.AssumeSmartQuotes ? '“' : '\"';

			var sBlob = Paragraph.AsText;

			int iLength = sBlob.Length;

			if (iLength <= 0)
				return;

			int iStart = 0;

			Sentence oSentence;

			bool bInQuote = false;
			bool bFound = false;

			// Running one step past the last character flushes any trailing text without end
			// punctuation as the final sentence.
			for (int i = 0; i < iLength + 1 && iLength > 0; i++)
			{
				if (i < iLength)
				{
					if ((sBlob[i] == DoubleQuoteChar1) && (bInQuote == false))
					{
						bInQuote = true;

						// With straight quotes the opening and closing character are the same, so
						// this flag stops the opening quote from also closing the quote in the
						// same step; it is cleared at the end of each step.
						if (DoubleQuoteChar1 == '\"')
							bFound = true;
					}
				}

				if (i == iLength)
				{
					var sSentence = sBlob.Substring(iStart, i - iStart).TrimStart();

					iStart = i + 1;

					if (sSentence.Length > 0)
					{
						oSentence = new Sentence(sSentence)
						{
							Paragraph = Paragraph
						};
						Sentences.Add(oSentence);
					}
				}
				else
				{
					if (bInQuote == false)
					{
						if ((sBlob[i] == '.') || (sBlob[i] == '?') || (sBlob[i] == '!'))
						{
							var sSentence = sBlob.Substring(iStart, i - iStart + 1).TrimStart();

							// A period ends a sentence only when EndsWithTitlePeriod returns false
							// for the text so far; '?' and '!' always end it.
							if (((sBlob[i] == '.') && StringsHelper.EndsWithTitlePeriod(sSentence) == false) ||
								((sBlob[i] == '?') || (sBlob[i] == '!')))
							{
								iStart = i + 1;

								if (sSentence.Length > 0)
								{
									oSentence = new Sentence(sSentence)
									{
										Paragraph = Paragraph
									};
									Sentences.Add(oSentence);
								}
							}
						}
					}
					else if ((bInQuote == true) && (sBlob[i] == DoubleQuoteChar))
					{
						// A closing quote without end punctuation before it only leaves quote
						// mode, so the sentence keeps going, as in a quoted word followed by more
						// text.
						if (bFound == false)
						{
							if (i > 0)
							{
								if ((sBlob[i - 1] == '.') || (sBlob[i - 1] == '?') || (sBlob[i - 1] == '!'))
								{
									var sSentence = sBlob.Substring(iStart, i - iStart + 1).TrimStart();

									iStart = i + 1;
									bInQuote = false;

									if (sSentence.Length > 0)
									{
										oSentence = new Sentence(sSentence)
										{
											Paragraph = Paragraph
										};
										Sentences.Add(oSentence);
									}
								}
							}

							bInQuote = false;
						}
					}
				}

				if (bFound == true)
					bFound = false;
			}
		}

		/// <summary>
		/// For a sentence such as He said "Go" and left., "He said " and " and left." become prose
		/// fragments and "Go" a dialog fragment.
		/// </summary>
		public void BreakDownProse(string sText)
		{
			BuildSentenceList();

			char DoubleQuoteChar = Config.AssumeSmartQuotes ? '”' : '\"';
			char DoubleQuoteChar1 = Config.AssumeSmartQuotes ? '“' : '\"';

			foreach (var oSentence in Sentences)
			{
				if (oSentence.TheSentence.IndexOf(DoubleQuoteChar1) != -1)
				{
					var iIndex = oSentence.TheSentence.IndexOf(DoubleQuoteChar1);

					int iStart = 0;

					var sText2 = oSentence.TheSentence.Substring(iStart, iIndex);

					oSentence.ProseFragments.AddRange(GetProseFragments(sText2));

					for (int i = iIndex + 1; i < oSentence.TheSentence.Length && iIndex != -1; i++)
					{
						if (oSentence.TheSentence[i] == DoubleQuoteChar)
						{
							var sText3 = oSentence.TheSentence.Substring(iIndex + 1, i - (iIndex + 1));

							oSentence.DialogFragments.AddRange(GetProseFragments(sText3));

							iIndex = oSentence.TheSentence.IndexOf(DoubleQuoteChar1, i + 1);

							if (iIndex != -1)
								sText2 = oSentence.TheSentence.Substring(i + 1, iIndex - (i + 1));
							else
								sText2 = oSentence.TheSentence.Substring(i + 1, oSentence.TheSentence.Length - (i + 1));

							if (sText2.Trim().Length > 0)
								oSentence.ProseFragments.AddRange(GetProseFragments(sText2));

							if (iIndex != -1)
								i = iIndex;
						}
					}

					// Dialog with no closing quote runs on to the end of the sentence.
					if (iIndex != -1)
						oSentence.DialogFragments.AddRange(GetProseFragments(oSentence.TheSentence.Substring(iIndex + 1)));
				}
				else
				{
					oSentence.ProseFragments.AddRange(GetProseFragments(oSentence.TheSentence));
				}

			}
		}

		/// <summary>
		/// Splits text at word-break characters into trimmed fragments. A dash always splits; other
		/// breaks split after a space or before another break, but two spaces in a row never split.
		/// Each split point is overwritten with '\r' so Trim removes it from the fragment it
		/// starts.
		/// </summary>
		private List<string> GetProseFragments(string sText)
		{
			List<string> oList = new List<string>();

			char LastC = ' ';
			char C;
			char C1;

			string s;

			bool bFound = false;
			bool bLast = false;
			bool bLastAdded = false;

			sText = sText.Trim();

			var sb = new StringBuilder(sText);

			sb = sb.Replace('\n', '\r');

			int iLength = sText.Length;
			int iStart = 0;

			for (int i = 0; i < iLength; i++)
			{
				C = sText[i];

				if (StringsHelper.CharIsWordBreak(C))
				{
					if ((C == '—') || (C == '–')) //em/en-dash
					{
						sb[i] = '\r';
					}
					else if (StringsHelper.IsSpace(LastC))
					{
						if (!(LastC == ' ' && C == ' '))
							sb[i] = '\r';
					}
					else if (i < iLength - 1)
					{
						C1 = sb[i + 1];

						if (StringsHelper.CharIsWordBreak(C1) && (C1 != ' ' || C != ' '))
							sb[i] = '\r';
					}
					else if (i + 1 == iLength)
					{
						bLast = true;
					}
				}
				else
				{
					if (bFound && (i + 1 == iLength))
					{
						bLast = true;
						bLastAdded = true;
					}
				}

				LastC = C;

				// Once a fragment has been found, the last non-break character closes the final
				// fragment through to the end of the text.
				if (sb[i] == '\r' || bLast == true)
				{
					if (bLast == true && bLastAdded == true)
						s = sb.ToString(iStart, iLength - iStart).Trim();
					else
						s = sb.ToString(iStart, i - iStart).Trim();

					if (s.Length > 0)
					{
						oList.Add(s);
						bFound = true;
					}

					iStart = i;
				}
			}

			// Text with no split point comes back whole as one fragment; empty text returns an
			// empty list.
			if (bFound == false && sText.Length > 0)
			{
				oList.Add(sText);
			}

			return oList;
		}
	}
}
