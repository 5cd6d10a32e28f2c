using System;
using System.Windows.Forms;
using Xunit;

// Mono's WinForms is not thread-safe and keeps a message queue per thread: every test runs one at a
// time on the one worker thread that a single-thread limit gives.
[assembly: CollectionBehavior(MaxParallelThreads = 1)]
[assembly: TestCollectionOrderer("ElleLix.Tests.ByNameCollectionOrderer", "ElleLix.Tests")]

namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Method)]
    internal sealed class ModuleInitializerAttribute : Attribute
    {
    }
}

namespace ElleLix.Tests
{
    internal static class UnhandledUiExceptions
    {
        /// <summary>Without a handler, Mono answers an exception that escapes a WinForms handler by
        /// closing every open form (Application.Exit), which breaks the tests that run after it: the
        /// exception is printed instead.</summary>
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Install()
        {
            Application.ThreadException += (sender, e) => Console.Error.WriteLine("Unhandled UI exception: " + e.Exception);
            // Mono's file dialogs open in the folder used last, or on the desktop once that folder is gone,
            // and refuse every file, the tests' too, while the folder they show does not exist.
            System.IO.Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));
        }
    }
}

namespace ElleLix.Tests
{
    /// <summary>Runs the test collections in the order of their names, so every run meets the UI
    /// state that earlier tests leave in Mono's one message queue in the same order.</summary>
    public class ByNameCollectionOrderer : ITestCollectionOrderer
    {
        public System.Collections.Generic.IEnumerable<Xunit.Abstractions.ITestCollection> OrderTestCollections(System.Collections.Generic.IEnumerable<Xunit.Abstractions.ITestCollection> testCollections)
        {
            return System.Linq.Enumerable.OrderBy(testCollections, c => c.DisplayName, StringComparer.Ordinal);
        }
    }
}
