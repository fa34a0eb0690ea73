/*
 * Holds the colour themes as two independent choices, a main Theme and an UpDownTheme. Each has a
 * settable current value, a definition, a list of enabled options and a change event. Colours come
 * out as System.Drawing.Color, either by string key through the indexer or as the up and down
 * colour of a given UpDownTheme. Definitions can be reloaded asynchronously.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Enums.Theme;

namespace FenvaRex.Mobile.Core.Services.Interfaces
{
    public interface IThemeRepository
    {
        /// <summary>
        /// Handlers receive the new Theme value directly as the event argument, with no wrapper
        /// EventArgs type.
        /// </summary>
        event EventHandler<Theme> ThemeChanged;
        event EventHandler<UpDownTheme> UpDownThemeChanged;

        Theme DefaultTheme { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        Color this[string key] { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        Theme CurrentTheme { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        UpDownTheme CurrentUpDownTheme { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        ThemeDefinition DefinitionForCurrentTheme { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        UpDownThemeDefinition DefinitionForCurrentUpDownTheme { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        IReadOnlyList<Theme> GetEnabledThemes();

        [MethodImpl(MethodImplOptions.NoInlining)]
        IReadOnlyList<UpDownTheme> GetEnabledUpDownThemes();

        [MethodImpl(MethodImplOptions.NoInlining)]
        Color GetUpColorForTheme(UpDownTheme theme);

        [MethodImpl(MethodImplOptions.NoInlining)]
        Color GetDownColorForTheme(UpDownTheme theme);

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task ReloadThemes();

        [MethodImpl(MethodImplOptions.NoInlining)]
        void SetDefaultUpDownTheme();
    }
}
