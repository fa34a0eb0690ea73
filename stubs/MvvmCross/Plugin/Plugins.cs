// Stand-in for the MvvmCross plugin manager: a plugin is created and loaded once, when asked for.
using MvvmCross.IoC;

namespace MvvmCross.Plugin
{
    public interface IMvxPlugin
    {
        void Load();
    }

    public interface IMvxPluginConfiguration
    {
    }

    public class MvxPluginManager
    {
        private readonly HashSet<Type> _loadedPlugins = new();

        public MvxPluginManager(IMvxIoCProvider provider, Func<Type, IMvxPluginConfiguration> configurationSource)
        {
            Provider = provider;
            ConfigurationSource = configurationSource;
        }

        protected IMvxIoCProvider Provider { get; }

        protected Func<Type, IMvxPluginConfiguration> ConfigurationSource { get; }

        public virtual void EnsurePluginLoaded(Type type, bool forceLoad = false)
        {
            lock (_loadedPlugins)
            {
                if (!_loadedPlugins.Add(type) && !forceLoad)
                    return;
            }
            ((IMvxPlugin)Activator.CreateInstance(type)).Load();
        }
    }
}

namespace MvvmCross.Plugin.Messenger
{
    /// <summary>Registers the messenger hub as the app's single IMvxMessenger.</summary>
    public class Plugin : IMvxPlugin
    {
        public void Load() => Mvx.IoCProvider.RegisterSingleton<IMvxMessenger>(new MvxMessengerHub());
    }
}
