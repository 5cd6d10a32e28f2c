using Xunit;

// Mono's WinForms is not thread-safe: the UI tests of all parts run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
