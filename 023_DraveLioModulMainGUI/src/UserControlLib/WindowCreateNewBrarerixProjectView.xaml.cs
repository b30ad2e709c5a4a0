using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using DraveLio.Core.UserControls.Library.Validation;
using DraveLio.Extension.ViewModel;

namespace DraveLio.Modul.MainGUI.UserControlLib
{
    /// <summary>
    /// The dialog that creates or edits a project: it shows the project held in the view model's
    /// TempNewProject (type, name, device) and closes with true on OK when the name is not empty.
    /// </summary>
    public partial class WindowCreateNewBrarerixProjectView : Window
    {
        public static readonly DependencyProperty ProjectActionProperty = DependencyProperty.Register("ProjectAction", typeof(string), typeof(WindowCreateNewBrarerixProjectView));

        public static readonly DependencyProperty InstructionProperty = DependencyProperty.Register("Instruction", typeof(string), typeof(WindowCreateNewBrarerixProjectView));

        public WindowCreateNewBrarerixProjectView(DraveLioProViewModel viewModel)
        {
            InitializeComponent();
            // The name is edited on whichever project TempNewProject holds, also after the
            // project type was switched.
            createNewProjectView.textProjectName.SetBinding(TextBox.TextProperty,
                new Binding("TempNewProject.Name") { Source = viewModel, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged, ValidationRules = { new EmptyNameValidationRule() } });
        }

        public string ProjectAction
        {
            get { return (string)GetValue(ProjectActionProperty); }
            set { SetValue(ProjectActionProperty, value); }
        }

        public string Instruction
        {
            get { return (string)GetValue(InstructionProperty); }
            set { SetValue(InstructionProperty, value); }
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            // The name is pushed again so its rule is checked also when it was never edited; an
            // invalid name keeps the dialog open.
            createNewProjectView.textProjectName.GetBindingExpression(TextBox.TextProperty).UpdateSource();
            if (Validation.GetHasError(createNewProjectView.textProjectName))
            {
                createNewProjectView.textProjectName.Focus();
                return;
            }
            DialogResult = true;
        }
    }
}
