using MvvmCross.ViewModels;
using FenvaRex.Mobile.Core.Extensions.NavigationServiceExtensions.Implementations.Interfaces;

namespace FenvaRex.Mobile.Core.Extensions.NavigationServiceExtensions
{
    /// <summary>
    /// Static holder for the navigation helper service, kept so that extension methods can reach an
    /// injected instance.
    /// </summary>
    public static class NavigationServiceExtensions
    {
        /// <summary>
        /// Stays null until SetImplementation runs.
        /// </summary>
        private static INavigationServiceExtensionsService _implementation = null!;

        public static void SetImplementation(INavigationServiceExtensionsService navigationServiceExtensionsService) =>
            _implementation = navigationServiceExtensionsService;

        /// <summary>
        /// Resets to null, so anything that reads the holder afterwards gets null until it is set
        /// again.
        /// </summary>
        public static void ClearImplementation() => _implementation = null!;
    }
}
