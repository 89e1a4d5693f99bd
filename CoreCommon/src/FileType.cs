namespace Core.Common
{
    /// <summary>
    /// Formats are numbered 1 to 7, with FileOther at 10; zero has no member.
    /// </summary>
    public enum FileType
    {
        FileDocx = 1,
        FileOdt =2,
        FileRtf =3,
        FileText =4,
        FileDoc = 5,
        FilePdf = 6,
        FileHtml = 7,
        FileOther = 10
    }
}
