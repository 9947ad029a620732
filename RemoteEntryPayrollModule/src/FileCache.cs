using System.IO;
using Microsoft.Experimental.IdentityModel.Clients.ActiveDirectory;

namespace RemoteEntryPayrollModule
{
    /// <summary>
    /// Token cache kept in a file, so a sign-in (and the offline email) survives a restart.
    /// </summary>
    public class FileCache : TokenCache
    {
        private readonly string _cacheFilePath;

        public FileCache(string filePath)
        {
            _cacheFilePath = filePath;
            if (File.Exists(_cacheFilePath))
            {
                Deserialize(File.ReadAllBytes(_cacheFilePath));
            }
        }

        protected override void OnChanged()
        {
            File.WriteAllBytes(_cacheFilePath, Serialize());
        }
    }
}
