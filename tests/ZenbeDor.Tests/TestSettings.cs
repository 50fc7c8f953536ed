using Xunit;

// Mono's WinForms is not safe for controls made on several threads at once, and the data tests share the
// program's table folder: run the tests one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
