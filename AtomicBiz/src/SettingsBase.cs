/*
 * Shared helpers that format settings as name=value lines and booleans as True or False.
 */
namespace AtomicBiz
{
    public class SettingsBase
    {
        protected string NewParam(string name, string value)
        {
            return string.Format("{0}={1}", name, value);
        }

        protected string BoolValue(bool value)
        {
            return value ? bool.TrueString :bool.FalseString;
        }
    }
}
