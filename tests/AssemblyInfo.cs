using Xunit;

// The tests share one database and the pages pick rows such as "the newest administrator": run them one at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]
