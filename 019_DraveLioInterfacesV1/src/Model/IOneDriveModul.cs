/*
 * Read-only access to the OneDrive image path and the upload icon text.
 */
namespace DraveLio.Interfaces.V1.Model
{
    public interface IOneDriveModul
    {
        string OneDriveImagePath { get; }
        string TextIconUpload { get; }
    }
}
