using System.IO;
using System.Runtime.CompilerServices;
using SOLRIRO.Shared.Abstractions.Services;

namespace SOLRIRO.Shared.Infrastructure.Services
{
    public class FileSystemInfo : IFileSystemInfo
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public FileSystemInfo ()
        {
        }

        public string AppDataDirectory
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get =>
#if __ANDROID__
            System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
#elif __IOS__
    Path.Combine (System.Environment.GetFolderPath (System.Environment.SpecialFolder.Personal), "..", "Library", "Application Support");
#else
    System.AppContext.BaseDirectory;
#endif
        }

        /// <summary>
        /// The OS temp area off the device; a "Cache" folder under the app data directory would
        /// survive clean-ups the OS is allowed to make.
        /// </summary>
        public string CacheDirectory => System.IO.Path.Combine(System.IO.Path.GetTempPath(), "FenvaRexCache");

        /// <summary>
        /// The app data directory: the app's own files (logs, insights) live there.
        /// </summary>
        public string DefaultDirectory => AppDataDirectory;
    }
}
