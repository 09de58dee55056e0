using Xunit;

// The tests share the program's settings file, Globals and database, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
