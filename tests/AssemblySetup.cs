using Xunit;

// The parts keep their state in statics (Config.AppplicationType) and share the user folders,
// which the test command points at a temporary home (README.md).
[assembly: CollectionBehavior(DisableTestParallelization = true)]
