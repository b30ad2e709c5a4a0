/*
 * Toast notification fields: title, message, duration and key, all read-write.
 */
namespace DraveLio.Interfaces.V1.Model
{
    public interface IBrarerixToastMessage
    {
        int Duration { get; set; }

        string Message { get; set; }

        string Title { get; set; }

        string ToastKey { get; set; }

    }
}
