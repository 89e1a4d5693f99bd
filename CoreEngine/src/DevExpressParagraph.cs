/*
 * Wraps a paragraph of a DevExpress rich-edit document so its text can be read through the base
 * paragraph type, returning an empty string when anything is missing or fails.
 */
using System;
using DevExpress.XtraRichEdit.API.Native;
using Core.Common;

namespace Core.Engine
{
	public class DevExpressParagraph : BaseParagraph
	{
		public object DataItem { get; set; }
		public Document Document { get; set; }

		public DevExpressParagraph(object document, object dataItem)
		{
			// Any other document object leaves Document and DataItem null, so AsText then returns
			// an empty string.
			if (document is DevExpress.XtraRichEdit.RichEditDocumentServer server)
			{
				Document = server.Document;
				DataItem = dataItem;
			}
		}

		public override string AsText
		{
			get
			{
				string s = string.Empty;
				try
				{
					if (Paragraph is Paragraph t)
					{
						if (Document != null)
							s = Document.GetText(t.Range);
					}
				}
				catch (Exception e)
				{
					Logger.LogException(e, false);
				}

				return s;
			}
		}
	}
}
