/*
 * Implements IThemeRepository with fixed answers and keeps only the two current-theme values,
 * which it echoes through their events when set.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Enums.Theme;
using FenvaRex.Mobile.Core.Services.Interfaces;

namespace FenvaRex.Mobile.Core.Services.Themes
{
    /// <summary>
    /// The theme repository used before the real one is registered (e.g. while the app starts or in
    /// tests): no themes, no definitions, every colour empty; setting a theme only raises the
    /// change event.
    /// </summary>
    public class EmptyThemeRepository : IThemeRepository
    {
        /// <summary>
        /// Holds default(Theme), the same value DefaultTheme returns, until the setter is first
        /// used.
        /// </summary>
        private Theme _currentTheme;
        private UpDownTheme _currentUpDownTheme;

        public event EventHandler<Theme> ThemeChanged;
        public event EventHandler<UpDownTheme> UpDownThemeChanged;

        public Theme DefaultTheme => default;

        /// <summary>
        /// Every key, known or not, gives Color.Empty.
        /// </summary>
        public Color this[string key] => Color.Empty;

        public Theme CurrentTheme
        {
            get => _currentTheme;
            set
            {
                _currentTheme = value;
                // There is no equality check, so assigning the same theme again still raises
                // ThemeChanged.
                ThemeChanged?.Invoke(this, value);
            }
        }

        public UpDownTheme CurrentUpDownTheme
        {
            get => _currentUpDownTheme;
            set
            {
                _currentUpDownTheme = value;
                UpDownThemeChanged?.Invoke(this, value);
            }
        }

        /// <summary>
        /// Both definitions are null rather than empty objects, so a caller has nothing to read
        /// colours from.
        /// </summary>
        public ThemeDefinition DefinitionForCurrentTheme => null;

        public UpDownThemeDefinition DefinitionForCurrentUpDownTheme => null;

        /// <summary>
        /// Empty arrays, not null, let callers enumerate safely.
        /// </summary>
        public IReadOnlyList<Theme> GetEnabledThemes() => Array.Empty<Theme>();

        public IReadOnlyList<UpDownTheme> GetEnabledUpDownThemes() => Array.Empty<UpDownTheme>();

        public Color GetUpColorForTheme(UpDownTheme theme) => Color.Empty;

        public Color GetDownColorForTheme(UpDownTheme theme) => Color.Empty;

        public Task ReloadThemes() => Task.CompletedTask;

        /// <summary>
        /// Goes through the property, so UpDownThemeChanged is raised with NotSpecified.
        /// </summary>
        public void SetDefaultUpDownTheme() => CurrentUpDownTheme = UpDownTheme.NotSpecified;
    }
}
