using System.Collections.Generic;
using DraveLio.Extension.Utilities.Formular;
using DraveLio.Interfaces.V1;
using DraveLio.Interfaces.V1.Ninjects;
using DraveLio.Interfaces.V1.ViewModels;
using Xunit;

namespace DraveLio.Tests
{
    /// <summary>
    /// Part 017 as far as it runs without PresentationFramework: the measuring-mode settings hand
    /// the left/right sensor choice to the main window's view model, resolved from DialogIoc.
    /// (The heat map needs PresentationCore brushes, the converters IValueConverter.)
    /// </summary>
    public class UtilitiesTests
    {
        private static readonly List<string> s_selected = new List<string>();

        static UtilitiesTests()
        {
            DialogIoc.Instance.Bind<IBrarerixMainWindowViewModel>().ToConstant(new Fake<IBrarerixMainWindowViewModel>()
                .With("SelectLeftSensorCommand", new BrarerixDelegateCommand(p => s_selected.Add("left")))
                .With("SelectRightSensorCommand", new BrarerixDelegateCommand(p => s_selected.Add("right")))
                .Object);
        }

        [Fact]
        public void MessModusSettings_ForwardEachSensorChoiceToTheMainWindow()
        {
            var settings = new UIMessModusSettingsViewModel(null);

            settings.SelectRightSensorCommand.Execute(null);
            settings.SelectLeftSensorCommand.Execute(null);

            Assert.Equal(new[] { "right", "left" }, s_selected);
        }
    }
}
