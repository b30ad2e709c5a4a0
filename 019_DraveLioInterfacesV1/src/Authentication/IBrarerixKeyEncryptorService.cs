namespace DraveLio.Interfaces.V1.Authentication
{
    /// <summary>
    /// This interface expose methods to encrypt application access keys to access MongoDbRestApy
    /// </summary>
    public interface IBrarerixKeyEncryptorService
    {      
        /// <summary>
        /// Must reverse EncryptData; text encrypted by one key or scheme cannot be read back by
        /// another.
        /// </summary>
        string DecryptData(string strData);

        string EncryptData(string strData);
    }
}
