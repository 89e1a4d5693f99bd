namespace Core.Common
{
    /// <summary>
    /// Punctuation and spacing traits of text, such as quote styles, dashes and doubled spaces;
    /// None is zero.
    /// </summary>
    public enum DocumentProperties
    {
        None,
        CurlyQuotes,
        StraightQuotes,
        CurlyApostrophes,
        StraightApostrophy,
        EmDash,
        EnDash,
        Hyphen,
        ExclamationMark,
        ConsecutiveMarks,
        ThreePeriods,
        DoubleSpace,
        SpaceBeforePunctuation,
        SpaceBeforeDash,
        SemiColon,
        Colon,
    }
}
