// Stand-in for MvvmCross's main-thread dispatchers (the main thread is the calling thread).
namespace MvvmCross.Base
{
    public interface IMvxMainThreadDispatcher
    {
        bool RequestMainThreadAction(Action action, bool maskExceptions = true);
        bool IsOnMainThread { get; }
    }

    public interface IMvxMainThreadAsyncDispatcher
    {
        Task ExecuteOnMainThreadAsync(Action action, bool maskExceptions = true);
        Task ExecuteOnMainThreadAsync(Func<Task> action, bool maskExceptions = true);
        bool IsOnMainThread { get; }
    }

    /// <summary>Runs the work at once on the calling thread, which stands for the main thread.</summary>
    public class MvxMainThreadAsyncDispatcher : MvxSingleton<IMvxMainThreadAsyncDispatcher>, IMvxMainThreadDispatcher, IMvxMainThreadAsyncDispatcher
    {
        /// <summary>
        /// Always true here, unlike MvvmCross, where a platform dispatcher compares the current
        /// thread with its UI thread.
        /// </summary>
        public virtual bool IsOnMainThread => true;

        public virtual bool RequestMainThreadAction(Action action, bool maskExceptions = true)
        {
            try { action(); }
            catch (Exception) when (maskExceptions) { return false; }
            return true;
        }

        public Task ExecuteOnMainThreadAsync(Action action, bool maskExceptions = true)
        {
            RequestMainThreadAction(action, maskExceptions);
            return Task.CompletedTask;
        }

        public async Task ExecuteOnMainThreadAsync(Func<Task> action, bool maskExceptions = true)
        {
            try { await action().ConfigureAwait(true); }
            catch (Exception) when (maskExceptions) { }
        }
    }
}
