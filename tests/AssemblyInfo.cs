using Xunit;

// The screens are built on the test threads; Mono's text drawing does not take several at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace UCF77.Tests
{
    internal static class TestThreads
    {
        /// <summary>
        /// A screen built on a test thread would put its synchronisation context there, and xunit's
        /// continuations would wait for a message loop that never runs.
        /// </summary>
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void KeepTheTestThreadsContext()
        {
            System.Windows.Forms.WindowsFormsSynchronizationContext.AutoInstall = false;
        }
    }
}

namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Method)]
    internal sealed class ModuleInitializerAttribute : Attribute
    {
    }
}
