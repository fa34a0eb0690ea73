using MvvmCross;
using MvvmCross.Base;
using FenvaRex.Mobile.Libs.Miscellaneous.Attributes;

namespace FenvaRex.Mobile.Core.Utilities
{
    /// <summary>
    /// Resolves the dispatcher on each access instead of caching it.
    /// </summary>
    [ModularMonolithMigrationWorkaround("Will be moved to dedicated project")]
    public static class TaskUtils
    {
        private static IMvxMainThreadAsyncDispatcher MainThreadDispatcher =>
            Mvx.IoCProvider!.Resolve<IMvxMainThreadAsyncDispatcher>();
    }
}
