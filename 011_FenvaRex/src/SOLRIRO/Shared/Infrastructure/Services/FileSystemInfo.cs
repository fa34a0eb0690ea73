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
    }
}
