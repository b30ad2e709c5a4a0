using System.Windows;
using DraveLio.Extension.ViewModel;
using DraveLio.Interfaces.V1.ViewModels;

namespace DraveLio.Core.UserControls.Library.Application
{
    /// <summary>
    /// Asks for the name under which the current workspace is archived; OK names the solution
    /// and closes with a true result.
    /// </summary>
    public partial class WindowUControlArchive : Window
    {
        private readonly DraveLioProViewModel _mainViewModel;

        public WindowUControlArchive(DraveLioProViewModel mainViewModel)
        {
            InitializeComponent();
            _mainViewModel = mainViewModel;
            DataContext = ViewModel = new WindowUControlArchiveViewModel { NameSolution = mainViewModel?.BrarerixApp?.NameSolution };
        }

        public WindowUControlArchiveViewModel ViewModel { get; }

        public string ProjectAction
        {
            get => buttonAction.Content as string;
            set => buttonAction.Content = value;
        }

        public string Instruction
        {
            get => textInstruction.Text;
            set => textInstruction.Text = value;
        }

        private void ButtonOk_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(ViewModel.NameSolution))
            {
                return;
            }
            _mainViewModel?.BrarerixApp?.SetNameSolution(ViewModel.NameSolution);
            DialogResult = true;
        }
    }

    public class WindowUControlArchiveViewModel : BindableBase
    {
        public string NameSolution { get; set; }
    }
}
