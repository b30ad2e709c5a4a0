namespace DraveLio.Interfaces.V1.UIControls
{
    /// <summary>
    /// The main window of the program.
    /// </summary>
    public interface IMainDraveLioView
    {
        bool? DialogResult { get; set; }

        void Show();

        bool? ShowDialog();

        void Close();
    }
}
