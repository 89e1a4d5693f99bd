/*
 * Common state for ISmartParagraph wrappers: position, wrapped native paragraph, and
 * subclass-supplied text.
 */
namespace Core.Engine
{
    public abstract class BaseParagraph : ISmartParagraph
    {
        public int Position { get; set; }
        public object Paragraph { get; set; }
        public abstract string AsText { get; }
    }
}
