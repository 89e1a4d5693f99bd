/*
 * Categories of added files by format; Unhandled is the zero value, so the default for an unset
 * field.
 */
namespace Core.Common
{
    public enum AddedFileTypes
    {
        Unhandled,
        Dat,
        Db,
        Epub,
        Exe,
        Html,
        Js,
        Pdf,
        PowerPoint,
        Rar,
        Raw,
        Tgz,
        Sound,
        Excel,
        Xml,
        Zip,
        Video,
        Image,
    }
}
