using Xunit;

// The parts keep their state in statics (Config.AppplicationType) and share the user folders,
// which the test command points at a temporary home (README.md).
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace IxteTo.Tests
{
    // AutoMapper's static mapper may be initialised once per process, as each program does at its start.
    internal static class TestMapping
    {
        private static bool _done;

        public static void Ensure()
        {
            lock (typeof(TestMapping))
            {
                if (_done) return;
                AtomicService.Packages.AutoMapperConfiguration.Initialise();
                _done = true;
            }
        }
    }
}
