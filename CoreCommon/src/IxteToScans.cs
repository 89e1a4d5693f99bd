namespace Core.Common
{
    /// <summary>
    /// Kinds of text scan, from None, which is 0, through SentenceLength, which is 17. Values
    /// follow declaration order, so inserting a member shifts every later value.
    /// </summary>
    public enum IxteToScans
    {
        None,
        Words,
        Phrases,
        Cliches,
        Tags,
        Adverbs,
        Monitered,
        Filter,
        Profanity,
        Foreign,
        Homonym,
        Punctuation,
        Sentences,
        SentenceStarter,
        ProperNouns,
        Acronyms,
        Redundancies,
        SentenceLength
    }
}
