/*
 * Wraps one UpDownTheme value as a selectable entry in a sealed class. Text reads the value's
 * translation and IsSelected notifies bound views through SetProperty. SelectTheme builds a
 * command that stores the value as the repository's current up/down theme, so this selection is
 * kept apart from the main colour theme.
 */
using FenvaRex.Mobile.Core.Extensions.EnumExtensions;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.Enums.Theme;
using System.Drawing;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.PresentationObjects.Settings.Themes
{
    /// <summary>
    /// Selectable up/down colour pair. The constructor argument is stored in a private field and
    /// read by the public UpDownTheme property.
    /// </summary>
    public sealed class UpDownThemePO : POBase, IUpDownThemePO
    {
        #region Private Properties

        private readonly Theme _theme;
        private readonly UpDownTheme _upDownTheme;
        private bool _isSelected;

        #endregion Private Properties

        #region Constructors

        [MethodImpl(MethodImplOptions.NoInlining)]
        public UpDownThemePO(UpDownTheme theme)
        {
            // Only the up/down value is stored here. Text, UpDownTheme and the command all read
            // this field.
            _upDownTheme = theme;
        }

        #endregion Constructors

        #region Public Properties

        /// <summary>
        /// The translation is looked up again on each read, and no change notification is raised
        /// for it.
        /// </summary>
        public string Text { [MethodImpl(MethodImplOptions.NoInlining)] get => _upDownTheme.GetTranslation(); }

        public Theme ParentTheme { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        public UpDownTheme UpDownTheme { [MethodImpl(MethodImplOptions.NoInlining)] get => _upDownTheme; }

        public Color UpColor { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        public Color DownColor { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// Selection flag. Set raises a change notification only when the value changes.
        /// </summary>
        public bool IsSelected
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get => _isSelected;
            [MethodImpl(MethodImplOptions.NoInlining)] set
            {
                SetProperty(ref _isSelected, value);
            }
        }

        #endregion Public Properties

        /// <summary>
        /// Each call returns a new command. When it runs, it sets CurrentUpDownTheme and finishes
        /// with a completed task, so the repository's main CurrentTheme is left as it is.
        /// </summary>
        public MvvmCross.Commands.IMvxAsyncCommand SelectTheme() => new MvvmCross.Commands.MvxAsyncCommand(() =>
        {
            Services.Themes.ThemeRepositoryLocator.Repository.CurrentUpDownTheme = _upDownTheme;
            return Task.CompletedTask;
        });
    }
}
