namespace Atomic.Api
{
    // The updates feed's description of the newest release.
    public class UpdatesOut
    {
        public string Version { get; set; }

        public string Description { get; set; }
    }
}
