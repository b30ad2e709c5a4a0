namespace DraveLio.Interfaces.V1.Model
{
    /// <summary>
    /// A toast notification: its title, message, key and how long it shows (seconds).
    /// </summary>
    public class BrarerixToastMessage : IBrarerixToastMessage
    {
        public BrarerixToastMessage(string title, string message, string toastKey, int duration)
        {
            Title = title;
            Message = message;
            ToastKey = toastKey;
            Duration = duration;
        }

        public int Duration { get; set; }

        public string Message { get; set; }

        public string Title { get; set; }

        public string ToastKey { get; set; }
    }
}
