namespace DraveLio.Interfaces.V1.Services
{
    public interface IMainAppReference
    {
        
        string DraveLioAppName
        {
            get;
        }
        
        string DraveLioAppNameWithCurrentVersion
        {
            get;
        }
        
        int DraveLioVersion
        {
            get;
        }

        string DraveLioVersionStr { get; }

        void OnExecuteSaveImportedImageItem(System.Collections.Generic.KeyValuePair<string, System.Collections.Generic.List<byte>> itemImage);
    }
}
