using System;
using System.Windows.Forms;
using Xunit;

// Mono's WinForms is not thread-safe and keeps a message queue per thread: every test runs one at a
// time on the one worker thread that a single-thread limit gives.
[assembly: CollectionBehavior(MaxParallelThreads = 1)]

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
        }
    }
}
