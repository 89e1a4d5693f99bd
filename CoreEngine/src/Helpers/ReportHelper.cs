/*
 * Maps each scan kind to the wording shown in its report: a title for the report and a header for
 * its main column. Both methods test the same fifteen values in the same order, so a new scan kind
 * needs a branch in each, or its report gets an empty title or header.
 */
namespace Core.Engine.Helpers
{
    public static class ReportHelper
    {
        /// <summary>
        /// Returns the report heading for a scan kind, or an empty string for any value without a
        /// branch here.
        /// </summary>
        public static string GetReportTitle(Common.IxteToScans ListType)
        {
            if (ListType == Common.IxteToScans.Words)
                return "Repeated Words";
            if (ListType == Common.IxteToScans.Phrases)
                return "Repeated Phrases";
            if (ListType == Common.IxteToScans.Adverbs)
                return "Adverbs";
            if (ListType == Common.IxteToScans.Monitered)
                return "Monitored Words";
            if (ListType == Common.IxteToScans.Redundancies)
                return "Redundancies";
            if (ListType == Common.IxteToScans.Homonym)
                return "Possible Misused Words & Homonyms";
            if (ListType == Common.IxteToScans.Cliches)
                return "Clichés";
            if (ListType == Common.IxteToScans.SentenceStarter)
                return "Sentence Start Words & Phrases";
            if (ListType == Common.IxteToScans.Tags)
                return "Dialogue Tags";
            if (ListType == Common.IxteToScans.ProperNouns)
                return "Proper Nouns";
            if (ListType == Common.IxteToScans.Acronyms)
                return "Acronyms";
            if (ListType == Common.IxteToScans.Profanity)
                return "Risqué Words & Phrases";
            if (ListType == Common.IxteToScans.Foreign)
                return "Foreign Words & Phrases";
            // Sentence-length reports are titled by the measure, while their column, set in
            // GetReportColumnName, is headed "Word Count".
            if (ListType == Common.IxteToScans.SentenceLength)
                return "Sentence Length";
            if (ListType == Common.IxteToScans.Punctuation)
                return "Punctuation";
            // Callers get an empty string rather than an exception for an unmapped kind, so a
            // missing branch shows up only as a blank title.
            return string.Empty;
        }

        /// <summary>
        /// Returns the singular header for the column listing each found item, paired one-to-one
        /// with the titles from GetReportTitle.
        /// </summary>
        public static string GetReportColumnName(Common.IxteToScans ListType)
        {
            if (ListType == Common.IxteToScans.Words)
                return "Word";
            if (ListType == Common.IxteToScans.Phrases)
                return "Phrase";
            if (ListType == Common.IxteToScans.Adverbs)
                return "Adverb";
            if (ListType == Common.IxteToScans.Monitered)
                return "Monitored Word";
            if (ListType == Common.IxteToScans.Redundancies)
                return "Redundancy";
            if (ListType == Common.IxteToScans.Homonym)
                return "Possible Misused Word";
            if (ListType == Common.IxteToScans.Cliches)
                return "Cliché";
            if (ListType == Common.IxteToScans.SentenceStarter)
                return "Sentence Start";
            if (ListType == Common.IxteToScans.Tags)
                return "Dialogue Tag";
            if (ListType == Common.IxteToScans.ProperNouns)
                return "Proper Noun";
            if (ListType == Common.IxteToScans.Acronyms)
                return "Acronym";
            if (ListType == Common.IxteToScans.Profanity)
                return "Risqué Word or Phrase";
            if (ListType == Common.IxteToScans.Foreign)
                return "Foreign Word or Phrase";
            if (ListType == Common.IxteToScans.SentenceLength)
                return "Word Count";
            if (ListType == Common.IxteToScans.Punctuation)
                return "Punctuation Type";
            // As with the title, an unmapped kind yields an empty header instead of an error.
            return string.Empty;
        }
    }
}
