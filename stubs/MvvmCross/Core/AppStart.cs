// Stand-in for MvvmCross's application, app start and exception wrapping: the app start runs the
// application's startup once, then navigates to the first view model.
using MvvmCross.Navigation;

namespace MvvmCross.ViewModels
{
    public interface IMvxApplication
    {
        void Initialize();
        Task<object> Startup(object hint);
    }

    public abstract class MvxApplication : IMvxApplication
    {
        public virtual void Initialize() { }

        public virtual Task<object> Startup(object hint) => Task.FromResult(hint);
    }

    public interface IMvxAppStart
    {
        void Start(object hint = null);
        Task StartAsync(object hint = null);
        bool IsStarted { get; }
    }

    public abstract class MvxAppStart : IMvxAppStart
    {
        private int _startHasCommenced;

        protected MvxAppStart(IMvxApplication application, IMvxNavigationService navigationService)
        {
            Application = application;
            NavigationService = navigationService;
        }

        protected IMvxApplication Application { get; }

        protected IMvxNavigationService NavigationService { get; }

        public bool IsStarted => _startHasCommenced != 0;

        public void Start(object hint = null) => StartAsync(hint).GetAwaiter().GetResult();

        public async Task StartAsync(object hint = null)
        {
            if (Interlocked.Exchange(ref _startHasCommenced, 1) == 1)
                return;
            var applicationHint = await Application.Startup(hint).ConfigureAwait(false);
            await NavigateToFirstViewModel(applicationHint ?? hint).ConfigureAwait(false);
        }

        protected abstract Task NavigateToFirstViewModel(object hint = null);
    }
}

namespace MvvmCross.Exceptions
{
    public class MvxException : Exception
    {
        public MvxException(string message, Exception innerException = null) : base(message, innerException) { }
    }

    public static class MvxExceptionExtensions
    {
        public static Exception MvxWrap(this Exception exception, string message) => new MvxException(message, exception);
    }
}
