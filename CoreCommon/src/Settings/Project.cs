/*
 * Names a pro project and builds its full folder path under the projects folder on each access,
 * ending with a backslash.
 */
using Core.Common.Helpers;

namespace Core.Common.Settings
{
    public class Project
    {
        public string Name { get; set; }
        public string Folder { get; set; }

        public string FolderPath => GeneralHelper.GetOsFolder(OsFolders.MyDocsSewProProjects) + Folder + @"\";

    }
}
