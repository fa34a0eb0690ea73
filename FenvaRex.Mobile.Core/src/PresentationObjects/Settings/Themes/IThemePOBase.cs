using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;

namespace FenvaRex.Mobile.Core.PresentationObjects.Settings.Themes
{
    /// <summary>
    /// A selectable theme entry; IsSelected marks the current one.
    /// </summary>
    public interface IThemePOBase : IPOBase
    {
        string Text { get; }

        bool IsSelected { get; set; }

        /// <summary>
        /// Makes this the app's theme.
        /// </summary>
        MvvmCross.Commands.IMvxAsyncCommand SelectTheme();
    }
}
