using System;
using System.IO;
using DraveLio.Modul.MainGUI.Services;
using Xunit;

namespace DraveLio.Tests
{
    /// <summary>
    /// The CH17 workspace's services that run without a window (023), on the stand-in view model
    /// and application of TestApp.
    /// </summary>
    [Collection("hsvc")]
    public class Ch17WorkspaceTests : IDisposable
    {
        private readonly string m_root = Path.Combine(Path.GetTempPath(), "ch17ws-" + Guid.NewGuid().ToString("N"));

        public Ch17WorkspaceTests()
        {
            TestApp.Ensure();
            Directory.CreateDirectory(m_root);
            TestApp.Settings.Values["LogBookDirectory"] = m_root;
        }

        public void Dispose()
        {
            Directory.Delete(m_root, true);
        }

        /// <summary>
        /// Writing an action reads the deployment (ApplicationDeployment), which Mono lacks; the
        /// listing runs: the earlier months' action logs, without the one of this month.
        /// </summary>
        [Fact]
        public void UserActionLog_ListsTheEarlierMonthsActionLogs()
        {
            var service = new UsersCrqsActionsService();
            var earlierMonth = Path.Combine(m_root, "Actions#PC#x#2020-01.log");
            File.WriteAllText(earlierMonth, "");
            File.WriteAllText(service.GetCurrentActionFileNameAbsolut(), "");
            File.WriteAllText(Path.Combine(m_root, "Errors#2020-01.log"), "");

            Assert.Equal(new[] { earlierMonth }, service.GetAllActionsFiles());
        }
    }
}