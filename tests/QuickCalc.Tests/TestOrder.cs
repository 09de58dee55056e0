// The tests share the program's settings file and open forms, so they run one after another.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
