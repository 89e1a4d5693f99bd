/*
 * Results of checking a book's database version against the software version.
 */
namespace AtomicService.Interface
{
    public enum VersionStatus
    {
        NoChange = 0,
        MinorVersionChange = 1,
        MajorVersionUpdated = 2,
        MajorVersionUpdateFailed = 3,
        DbMajorVersionHigherThanSoftware = 4,
        UnknownError = 5
    }
}
