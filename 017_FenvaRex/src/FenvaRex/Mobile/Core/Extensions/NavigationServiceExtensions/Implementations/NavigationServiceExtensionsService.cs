using SOLRIRO.FenvaRex.Common;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using FenvaRex.Mobile.Core.Extensions.NavigationServiceExtensions.Implementations.Interfaces;
using FenvaRex.Mobile.Core.Factories.BuilderFactories.Interfaces;

namespace FenvaRex.Mobile.Core.Extensions.NavigationServiceExtensions.Implementations
{
    /// <summary>
    /// Must be registered by hand in the container, as the attribute marks.
    /// </summary>
    [ManualIoCRegistration]
    public class NavigationServiceExtensionsService : INavigationServiceExtensionsService
    {
        /// <summary>
        /// Kept for building navigation bundles, and set only through the constructor.
        /// </summary>
        private readonly IBundleBuilderFactory _bundleBuilderFactory;

        public NavigationServiceExtensionsService(IBundleBuilderFactory bundleBuilderFactory)
        {
            _bundleBuilderFactory = bundleBuilderFactory;
        }
    }
}
