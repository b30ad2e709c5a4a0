/*
 * Hosts the add-project dialog content and its footer bar, and exposes two bindable strings for
 * the action title and the instruction text. The view-model constructor sets the DataContext and
 * puts the footer into a state with Back and OK disabled and their images collapsed.
 */
using DraveLio.Extension.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace DraveLio.Modul.MainGUI.UserControlLib
{
    /// <summary>
    /// Interaction logic for AddaNewProjectWpf.xaml
    /// </summary>
    public partial class AddaNewProjectWpf : UserControl
    {
        /// <summary>
        /// Registered without metadata, so the value defaults to null and has no change callback.
        /// </summary>
        public static readonly DependencyProperty ProjectActionProperty = DependencyProperty.Register("ProjectAction", typeof(string), typeof(AddaNewProjectWpf));

        public static readonly DependencyProperty InstructionProperty = DependencyProperty.Register("Instruction", typeof(string), typeof(AddaNewProjectWpf));

        // Initializes a new instance of the AddaNewProjectWpf class.
        public AddaNewProjectWpf()
        {
            this.InitializeComponent();
        }

        public AddaNewProjectWpf(DraveLioProViewModel viewModel)
        {
            this.InitializeComponent();
            this.DataContext = viewModel;

        // This collapses the back image that the footer's own constructor leaves visible.
        projectMenuLowerBar.btnProjectBack.IsEnabled = false;
        projectMenuLowerBar.imgback.Visibility = Visibility.Collapsed;
        projectMenuLowerBar.btnOk.IsEnabled = false;
        projectMenuLowerBar.imgok.Visibility = Visibility.Collapsed;
	}

        public string ProjectAction
        {
            get { return (string)this.GetValue(ProjectActionProperty); }
            set { this.SetValue(ProjectActionProperty, value); }
        }

        public string Instruction
        {
            get { return (string)this.GetValue(InstructionProperty); }
            set { this.SetValue(InstructionProperty, value); }
        }
    }
}
