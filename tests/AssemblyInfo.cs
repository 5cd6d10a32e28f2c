using Xunit;

// Mono's WinForms is not thread-safe and keeps a message queue per thread: every test runs one at a
// time on the one worker thread that a single-thread limit gives.
[assembly: CollectionBehavior(MaxParallelThreads = 1)]
