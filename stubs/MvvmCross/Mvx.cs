// Stand-in for MvvmCross's static Mvx entry point and MvxSingleton.
using MvvmCross.Base;
using MvvmCross.IoC;

namespace MvvmCross
{
    public static class Mvx
    {
        public static IMvxIoCProvider IoCProvider => MvxSingleton<IMvxIoCProvider>.Instance;

        public static T Resolve<T>() where T : class => IoCProvider.Resolve<T>();
    }
}

namespace MvvmCross.Base
{
    /// <summary>The last instance built is the one that Instance returns.</summary>
    public abstract class MvxSingleton<TInterface> : IDisposable where TInterface : class
    {
        public static TInterface Instance { get; private set; }

        protected MvxSingleton()
        {
            Instance = this as TInterface;
        }

        public void Dispose()
        {
            Dispose(true);
            if (ReferenceEquals(Instance, this)) Instance = null;
        }

        protected virtual void Dispose(bool isDisposing) { }
    }
}
