using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Threading;

namespace DraveLio.Modul.MainGUI.SplashScreenBrarerix
{
    /// <summary>
    /// The splash screen's data context: the text and progress the start posts while it loads.
    /// Each message lets the dispatcher render it, because the start runs on the UI thread.
    /// </summary>
    public class MessageListener : INotifyPropertyChanged
    {
        private static MessageListener _instance;
        private string _message;
        private int _percentage;
        private int _maxPercentage = 100;
        private bool _isCompleted;

        public static MessageListener Instance => _instance ?? (_instance = new MessageListener());

        public event PropertyChangedEventHandler PropertyChanged;

        public string Message
        {
            get => _message;
            set { _message = value; OnPropertyChanged(); }
        }

        public int Percentage
        {
            get => _percentage;
            set { _percentage = value; OnPropertyChanged(); }
        }

        public int MaxPercentage
        {
            get => _maxPercentage;
            set { _maxPercentage = value; OnPropertyChanged(); }
        }

        public bool IsCompleted
        {
            get => _isCompleted;
            set { _isCompleted = value; OnPropertyChanged(); }
        }

        public void ReceiveMessage(string message, bool isCompleted, int percentage)
        {
            Message = message;
            IsCompleted = isCompleted;
            Percentage = percentage;

            DoEvents();
        }

        private static void DoEvents()
        {
            var dispatcher = Dispatcher.FromThread(System.Threading.Thread.CurrentThread);
            if (dispatcher == null)
                return;

            var frame = new DispatcherFrame();
            dispatcher.BeginInvoke(DispatcherPriority.Background, new DispatcherOperationCallback(f =>
            {
                ((DispatcherFrame)f).Continue = false;
                return null;
            }), frame);
            Dispatcher.PushFrame(frame);
        }

        private void OnPropertyChanged([CallerMemberName] string name = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
