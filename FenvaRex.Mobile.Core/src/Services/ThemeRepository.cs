/*
 * Keeps the app's current color theme and up/down theme, along with the definitions loaded from
 * two resource providers, and announces each change through an event. InitializeAsync or
 * ReloadThemes must finish before the themes are set, listed or looked up, because every such
 * query runs against definition lists that stay null until then. Setting either current theme
 * saves it to theme storage, picks its definition and then raises the event. The string indexer
 * reads colors from the current theme's definition.
 */
using FenvaRex.Mobile.Core.Config;
using FenvaRex.Mobile.Core.Resources.Themes;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Enums.Theme;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.Helpers;
using FenvaRex.Mobile.Core.Services.Interfaces;
using MvvmCross.Plugin.Color;
using Newtonsoft.Json;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.Shared.Abstractions.Storage;

namespace FenvaRex.Mobile.Core.Services
{
    [ManualIoCRegistration]
    public class ThemeRepository : IThemeRepository
    {
        private static readonly Color FallbackColor = Color.Aqua;

        private static Theme? _default;

        private readonly IThemeResourcesProvider _themeResourcesProvider;
        private readonly IUpDownThemeResourceProvider _upDownThemeResourceProvider;
        private readonly IConfigService _configService;
        private readonly IInterestingItemsRepository _interestingItemsRepository;
        private readonly IThemeStorage _themeStorage;

        private Theme _currentTheme;
        private UpDownTheme _currentUpDownTheme;
        private IReadOnlyList<ThemeDefinition> _themeDefinitions;
        private IReadOnlyList<UpDownThemeDefinition> _upDownThemeDefinitions;

        public ThemeRepository(IThemeResourcesProvider themeResourcesProvider,
                               IUpDownThemeResourceProvider upDownThemeResourceProvider,
                               IConfigService configService,
                               IInterestingItemsRepository interestingItemsRepository,
                               IThemeStorage themeStorage)
        {
            _themeResourcesProvider = themeResourcesProvider;
            _upDownThemeResourceProvider = upDownThemeResourceProvider;
            _configService = configService;
            _interestingItemsRepository = interestingItemsRepository;
            _themeStorage = themeStorage;
        }

        public event EventHandler<Theme> ThemeChanged;
        public event EventHandler<UpDownTheme> UpDownThemeChanged;

        public Theme DefaultTheme => GetDefaultTheme();

        public UpDownTheme CurrentUpDownTheme
        {
            get
            {
                return _currentUpDownTheme;
            }
            set
            {
                if (_currentUpDownTheme == value)
                {
                    return;
                }

                _currentUpDownTheme = value;
                _themeStorage.UpDownTheme = value;

                // First throws when no loaded definition has this type, or when the definitions
                // were never loaded; by then the field and storage already hold the new value, so
                // the change persists without any event being raised.
                DefinitionForCurrentUpDownTheme =  UpDownThemeDefinitions.First(x => x.Type == _currentUpDownTheme);

                // The event fires with a null sender only after the definition is updated, so
                // handlers can already read DefinitionForCurrentUpDownTheme.
                UpDownThemeChanged?.Invoke(null, value);
            }
        }

        public ThemeDefinition DefinitionForCurrentTheme { get; private set; }

        public UpDownThemeDefinition DefinitionForCurrentUpDownTheme { get; private set; }
        
        public Theme CurrentTheme
        {
            get
            {
                return _currentTheme;
            }
            set
            {
                // Assigning the value already held returns at once; since the field starts at the
                // enum's default, assigning that value first leaves DefinitionForCurrentTheme
                // null.
                if (_currentTheme == value)
                {
                    return;
                }

                _currentTheme = value;
                _themeStorage.Theme = _currentTheme;

                DefinitionForCurrentTheme =
                    ThemeDefinitions.First(x => x.Type == _currentTheme);

                ThemeChanged?.Invoke(null, value);
            }
        }

        public Color this[string key] => GetColorForKey(key);


        private IReadOnlyList<ThemeDefinition> ThemeDefinitions
        {
            get => _themeDefinitions;
            set => _themeDefinitions = value;
        }

        private IReadOnlyList<UpDownThemeDefinition> UpDownThemeDefinitions
        {
            get => _upDownThemeDefinitions;
            set => _upDownThemeDefinitions = value;
        }


        public void SetDefaultUpDownTheme()
            => CurrentUpDownTheme = UpDownTheme.GreenRedLight;

        public IReadOnlyList<Theme> GetEnabledThemes() =>
            ThemeDefinitions.Where(x => x.Enabled).Select(x => x.Type).ToList();

        public IReadOnlyList<UpDownTheme> GetEnabledUpDownThemes() =>
            UpDownThemeDefinitions.Where(x => x.Enabled).Select(x => x.Type).ToList();

        /// <summary>
        /// First throws when no definition of that theme is loaded.
        /// </summary>
        public Color GetUpColorForTheme(UpDownTheme theme) =>
            UpDownThemeDefinitions.First(x => x.Type == theme).Colors[UpDownColors.UpColor];

        public Color GetDownColorForTheme(UpDownTheme theme) =>
            UpDownThemeDefinitions.First(x => x.Type == theme).Colors[UpDownColors.DownColor];

        /// <summary>
        /// Replaces both definition lists but keeps the current themes and their cached
        /// definitions, which can point to old definition objects until a different theme is set.
        /// </summary>
        public Task ReloadThemes() => InitializeAsync();

        public async Task InitializeAsync()
        {
            // The loads run in sequence, so if the second one fails, the theme list is already
            // replaced while the up/down list keeps its previous value.
            ThemeDefinitions = await _themeResourcesProvider.LoadDefinitions();

            UpDownThemeDefinitions = await _upDownThemeResourceProvider.LoadDefinitions();
        }

        private Color GetColorForKey(string key)
        {
            // Needs CurrentTheme to have been set to a new value; before that the definition is
            // null and the lookup throws.
            return DefinitionForCurrentTheme.Colors[key];
        }

        /// <summary>
        /// A stored theme wins; otherwise the config string is parsed as a Theme name or number,
        /// and any other text throws ArgumentException.
        /// </summary>
        private Theme GetDefaultTheme()
        {
            // (A debug-only check against the platforms' MessageIcons.xml needed a
            // MessageIconsHelper the tree does not have.)
            return _themeStorage.Theme ?? Enum.Parse<Theme>(_configService[ConfigKeys.Keys.DefaultTheme]);
        }
    }
}
