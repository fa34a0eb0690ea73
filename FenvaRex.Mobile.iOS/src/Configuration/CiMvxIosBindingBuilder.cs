/*
 * Subclasses the MvvmCross iOS binding builder, but its source-binding extension registration only
 * defers to the base builder and adds nothing of its own.
 */
using CoreLocation;
using FenvaRex.Mobile.iOS.UILibrary.Pickers;
using MvvmCross.Binding.Bindings.Source.Construction;
using MvvmCross.Platforms.Ios.Binding;

namespace FenvaRex.Mobile.iOS.Configuration
{
    public class CiMvxIosBindingBuilder : MvxIosBindingBuilder
    {
        protected override void RegisterSourceBindingFactoryExtensions(IMvxSourceBindingFactoryExtensionHost extensionHost)
        {
            base.RegisterSourceBindingFactoryExtensions(extensionHost);
        }
    }
}
