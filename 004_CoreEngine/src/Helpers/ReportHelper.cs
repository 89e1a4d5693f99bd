namespace Core.Engine.Helpers
{
    public static class ReportHelper
    {
        public static string GetReportTitle(Common.IxteToScans ListType)
        {
            if (ListType == Common.IxteToScans.RepeatedWord)
                return "Repeated Words";
            if (ListType == Common.IxteToScans.RepeatedPhrase)
                return "Repeated Phrases";
            if (ListType == Common.IxteToScans.Adverb)
                return "Adverbs";
            if (ListType == Common.IxteToScans.Monitored)
                return "Monitored Words";
            if (ListType == Common.IxteToScans.Redundant)
                return "Redundancies";
            if (ListType == Common.IxteToScans.MistakenWord)
                return "Possible Misused Words & Homonyms";
            if (ListType == Common.IxteToScans.Cliche)
                return "Clichés";
            if (ListType == Common.IxteToScans.SentenceStart)
                return "Sentence Start Words & Phrases";
            if (ListType == Common.IxteToScans.DialogueTag)
                return "Dialogue Tags";
            if (ListType == Common.IxteToScans.ProperNoun)
                return "Proper Nouns";
            if (ListType == Common.IxteToScans.Acronym)
                return "Acronyms";
            if (ListType == Common.IxteToScans.UnPleasant)
                return "Risqué Words & Phrases";
            if (ListType == Common.IxteToScans.Fluff)
                return "Foreign Words & Phrases";
            if (ListType == Common.IxteToScans.SentenceLength)
                return "Sentence Length";
            if (ListType == Common.IxteToScans.Punctuation)
                return "Punctuation";
            return string.Empty;
        }

        public static string GetReportColumnName(Common.IxteToScans ListType)
        {
            if (ListType == Common.IxteToScans.RepeatedWord)
                return "Word";
            if (ListType == Common.IxteToScans.RepeatedPhrase)
                return "Phrase";
            if (ListType == Common.IxteToScans.Adverb)
                return "Adverb";
            if (ListType == Common.IxteToScans.Monitored)
                return "Monitored Word";
            if (ListType == Common.IxteToScans.Redundant)
                return "Redundancy";
            if (ListType == Common.IxteToScans.MistakenWord)
                return "Possible Misused Word";
            if (ListType == Common.IxteToScans.Cliche)
                return "Cliché";
            if (ListType == Common.IxteToScans.SentenceStart)
                return "Sentence Start";
            if (ListType == Common.IxteToScans.DialogueTag)
                return "Dialogue Tag";
            if (ListType == Common.IxteToScans.ProperNoun)
                return "Proper Noun";
            if (ListType == Common.IxteToScans.Acronym)
                return "Acronym";
            if (ListType == Common.IxteToScans.UnPleasant)
                return "Risqué Word or Phrase";
            if (ListType == Common.IxteToScans.Fluff)
                return "Foreign Word or Phrase";
            if (ListType == Common.IxteToScans.SentenceLength)
                return "Word Count";
            if (ListType == Common.IxteToScans.Punctuation)
                return "Punctuation Type";
            return string.Empty;
        }
    }
}
