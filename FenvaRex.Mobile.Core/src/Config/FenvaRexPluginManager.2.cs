/*
 * MvvmCross plugin manager that skips loading the Messenger plugin. Every other type is handed to
 * the base manager.
 */
using MvvmCross;
using MvvmCross.IoC;
using MvvmCross.Plugin;
using MvvmCross.Plugin.Messenger;

namespace FenvaRex.Mobile.Core.Config;

public class FenvaRexPluginManager : MvxPluginManager
{
    public FenvaRexPluginManager(IMvxIoCProvider provider
        , Func<Type, IMvxPluginConfiguration> configurationSource)
            : base(provider, configurationSource)
    {
    }

    public override void EnsurePluginLoaded(Type type, bool forceLoad = false)
    {
        if (type == typeof(MvvmCross.Plugin.Messenger.Plugin))
        {
            // Because no XAMLS are loaded we cannot subscribe to the Messenger.
            return;
        }
        
        // forceLoad is passed through unchanged.
        base.EnsurePluginLoaded(type, forceLoad);
    }
}
