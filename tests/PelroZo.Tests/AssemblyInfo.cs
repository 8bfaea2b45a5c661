// The program keeps its state in static classes (layout, status, config): one test at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
