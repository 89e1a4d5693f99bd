namespace Core.Common
{
    /// <summary>
    /// Folder identities with no paths attached, numbered zero through eleven in declaration order.
    /// </summary>
    public enum OsFolders
    {
        MyDocs,
        MyDocsAs,
        MyDocsSew,
        MyDocsSewPro,
        MyDocsSewProProjects,
        MyPictures,
        AppDataAs,
        AppDataSew,
        HiddenFolderAs,
        HiddenMetaFolder,
        HiddenFolderSew,
        Desktop,
    }
}
