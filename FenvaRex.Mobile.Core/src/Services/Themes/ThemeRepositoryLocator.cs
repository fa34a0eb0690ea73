/*
 * A static holder for the app's theme repository. Reading Repository before any implementation is
 * set creates and caches an EmptyThemeRepository. SetImplementation replaces the cached repository
 * and rejects null. ClearImplementation resets it, so the next read creates a fresh empty
 * repository.
 */
using System;
using FenvaRex.Mobile.Core.Services.Interfaces;

namespace FenvaRex.Mobile.Core.Services.Themes
{
    public static class ThemeRepositoryLocator
    {
        private static IThemeRepository _themeRepositoryLocator;

        public static IThemeRepository Repository
        {
            // The ?? assignment creates the empty repository only on the first read with nothing
            // set, and every later read returns that same instance.
            get => _themeRepositoryLocator ?? (_themeRepositoryLocator = new EmptyThemeRepository());
            private set => _themeRepositoryLocator = value;
        }

        public static void SetImplementation(IThemeRepository themeRepositoryLocator)
        {
            _themeRepositoryLocator = themeRepositoryLocator ?? throw new ArgumentNullException(nameof(themeRepositoryLocator));
        }

        public static void ClearImplementation()
        {
            _themeRepositoryLocator = null;
        }
    }
}
