/*
 * Carries a word count and a character count as one value pair.
 */
namespace AtomicBiz.View_Models
{
    public class InformationModel
    {
        public long WordCount { get; set; }

        public long CharacterCount { get; set; }
    }
}
