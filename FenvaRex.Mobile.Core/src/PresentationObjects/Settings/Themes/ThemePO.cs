/*
 * Wraps one Theme value as a selectable list entry. Text reads the theme's translation, IsSelected
 * notifies bound views through SetProperty, and SelectTheme builds a command that writes the
 * stored theme into the shared theme repository as the current theme.
 */
using FenvaRex.Mobile.Core.Extensions.EnumExtensions;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.Enums.Theme;
using MvvmCross.Plugin.Visibility;
using System.Drawing;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.PresentationObjects.Settings.Themes
{
    /// <summary>
    /// Selectable colour theme entry. The theme passed in is stored in a private field; the public
    /// Theme property reads it.
    /// </summary>
    public class ThemePO : POBase, IThemePO
    {
        #region Private Properties

        /// <summary>
        /// Set only by the constructor. Both Text and the command built by SelectTheme read it.
        /// </summary>
        private readonly Theme _theme;
        private bool _isSelected;

        #endregion Private Properties

        #region Constructors

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ThemePO(Theme theme)
        {
            _theme = theme;
        }

        #endregion Constructors

        #region Public Properties

        public Theme Theme { [MethodImpl(MethodImplOptions.NoInlining)] get => _theme; }

        public string ImagePath { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// Selection flag. Set raises a change notification only when the value differs.
        /// </summary>
        public bool IsSelected
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get => _isSelected;
            [MethodImpl(MethodImplOptions.NoInlining)] set
            {
                SetProperty(ref _isSelected, value);
            }
        }

        public Color ImageBackgroundColor { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        /// <summary>
        /// The translation is looked up again on each read, and this property raises no change
        /// notification of its own.
        /// </summary>
        public string Text { [MethodImpl(MethodImplOptions.NoInlining)] get => _theme.GetTranslation(); }

        #endregion Public Properties

        /// <summary>
        /// Each call returns a new command. Running it sets CurrentTheme at once and returns an
        /// already completed task, so awaiting it does not wait on anything.
        /// </summary>
        public MvvmCross.Commands.IMvxAsyncCommand SelectTheme() => new MvvmCross.Commands.MvxAsyncCommand(() =>
        {
            Services.Themes.ThemeRepositoryLocator.Repository.CurrentTheme = _theme;
            return Task.CompletedTask;
        });
    }
}
