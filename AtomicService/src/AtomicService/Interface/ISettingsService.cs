/*
 * Loads and saves settings for the whole application and for the current project.
 */
using AtomicBiz;

namespace AtomicService.Interface
{
    public interface ISettingsService
    {
        AppSettings LoadAppSettings();
        void SaveAppSettings(AppSettings settings);
        ProjectSettings LoadProjectSettings();

        void SaveProjectSettings(ProjectSettings settings);
    }
}
