/*
 * Reads the text of a Word interop paragraph held by the base paragraph type; any other object, or
 * a failed read, returns an empty string after logging.
 */
using System;
using Core.Common;

namespace Core.Engine
{
	public class WordParagraph : BaseParagraph
	{
		public Microsoft.Office.Interop.Word.Paragraph AsWordParagraph
		{
			get
			{
				return this.Paragraph as Microsoft.Office.Interop.Word.Paragraph;
			}
		}

		public override string AsText
		{
			get
			{
				string s = string.Empty;
				try
				{
					if (this.Paragraph is Microsoft.Office.Interop.Word.Paragraph t)
					{
						s = t.Range.Text;
					}
				}
				catch (Exception ex)
				{
					Logger.LogException(ex, false);
				}

				return s;
			}
		}
	}
}
