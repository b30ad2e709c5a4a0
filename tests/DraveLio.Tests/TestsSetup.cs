using DraveLio.Model;
using Xunit.Abstractions;
using Xunit.Sdk;

[assembly: Xunit.TestFramework("DraveLio.Tests.TestsSetup", "DraveLio.Tests")]

namespace DraveLio.Tests
{
    /// <summary>
    /// The material catalogue loads lazily and not thread-safe, and the tests run in parallel: it is
    /// loaded once, before any test runs.
    /// </summary>
    public class TestsSetup : XunitTestFramework
    {
        public TestsSetup(IMessageSink messageSink) : base(messageSink)
        {
            _ = BrarerixHolzListe.ListeBrarerixMaterial;
        }
    }
}
