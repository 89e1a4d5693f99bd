/*
 * Declares what the engine needs from a paragraph, its position and text, and from an indexed list
 * that collects such paragraphs.
 */
using DevExpress.XtraRichEdit;

namespace Core.Engine
{
	public interface ISmartParagraph
	{
        int Position { get; set; }
        string AsText { get; }
	}

	public interface ISmartParagraphsList
	{
		string ParagraphsAsString { get; }
		int Count { get; }

		ISmartParagraph GetParagraph(int i);
		void AddParagraphs(object paragraphs, string text, object document, object dataItem);
	}
}
