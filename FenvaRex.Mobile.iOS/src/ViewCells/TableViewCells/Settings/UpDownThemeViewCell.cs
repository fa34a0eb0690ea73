/*
 * Displays a theme choice that also shows up and down icons for the theme's icon style. It reuses
 * ThemeViewCellBase for the label, colors indicator, check mark and separator through the same
 * four property overrides as ThemeViewCell. Bind then adds two image bindings. Both images follow
 * the ThemeViewCellPO's IconsType, each through its own converter, so one value picks both icons.
 * ReleaseDesignerOutlets disposes all six views.
 */
using FenvaRex.Mobile.Core;
using FenvaRex.Mobile.Core.PresentationObjects.Wrapper.Settings.ThemeSettings;
using FenvaRex.Mobile.Core.ViewModels.Settings;
using FenvaRex.Mobile.iOS.UILibrary;
using Foundation;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Ios.Binding.Views;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewCells.TableViewCells.Settings
{
    [Register("UpDownThemeViewCell")]
    public class UpDownThemeViewCell : ThemeViewCellBase
    {
        public static readonly NSString Key = new NSString(nameof(UpDownThemeViewCell));
        public static readonly UINib Nib;

        private UIImageView _checkImageView;
        /// <summary>
        /// Backing fields for the six outlets. The up and down images are bound only in this cell
        /// and are not passed to the base.
        /// </summary>
        private UIImageView _upImageView;
        private UIImageView _downImageView;
        private UIView _separatorView;
        private CiLabel _textLabel;
        private UIView _themeColorsIndicatorView;

        static UpDownThemeViewCell()
        {
            // Loaded once for the type from the main bundle under the class name.
            Nib = UINib.FromName(nameof(UpDownThemeViewCell), NSBundle.MainBundle);
        }

        protected override CiLabel TitleLabel => _textLabel;

        protected override UIView ColorsIndicatorView => _themeColorsIndicatorView;

        protected override UIImageView SelectedIndicatorImageView => _checkImageView;

        protected override UIView SeparatorIndicatorView => _separatorView;

        protected override void Bind()
        {
            // The base bindings are set up first, and this method only adds to them, so it has to
            // keep the base call.
            base.Bind();
            // A separate set typed to this cell and ThemeViewCellPO. The using block matters
            // because MvvmCross applies a fluent set's bindings when the set is disposed.
            using (var bindingSet = this.CreateBindingSet<UpDownThemeViewCell, ThemeViewCellPO>())
            {
                // The fields are passed as binding targets, so they must hold the nib's views when
                // Bind runs. The down image reads the same IconsType through ThemeDownIconToIcon
                // instead.
                bindingSet.Bind(_upImageView)
                          .For(v => v.Image)
                          .To(vm => vm.IconsType)
                          .WithConversion("ThemeIconsTypeToIcon");

                bindingSet.Bind(_downImageView)
                          .For(v => v.Image)
                          .To(vm => vm.IconsType)
                          .WithConversion("ThemeDownIconToIcon");
            }
        }

        public override void AwakeFromNib()
        {
            base.AwakeFromNib();
        }

        [Outlet]
        private UIImageView CheckImageView
        {
            get => _checkImageView;
            set => _checkImageView = value;
        }

        [Outlet]
        private UIImageView DownImageView
        {
            get => _downImageView;
            set => _downImageView = value;
        }

        [Outlet]
        private UIView SeparatorView
        {
            get => _separatorView;
            set => _separatorView = value;
        }

        [Outlet]
        private CiLabel TextLabel
        {
            get => _textLabel;
            set => _textLabel = value;
        }

        [Outlet]
        private UIView ThemeColorsIndicatorView
        {
            get => _themeColorsIndicatorView;
            set => _themeColorsIndicatorView = value;
        }

        [Outlet]
        private UIImageView UpImageView
        {
            get => _upImageView;
            set => _upImageView = value;
        }

        /// <summary>
        /// Disposes and clears each outlet that is set, including the two icon views that the base
        /// never receives.
        /// </summary>
        private void ReleaseDesignerOutlets()
        {
            if (CheckImageView != null)
            {
                CheckImageView.Dispose();
                CheckImageView = null;
            }

            if (DownImageView != null)
            {
                DownImageView.Dispose();
                DownImageView = null;
            }

            if (SeparatorView != null)
            {
                SeparatorView.Dispose();
                SeparatorView = null;
            }

            if (TextLabel != null)
            {
                TextLabel.Dispose();
                TextLabel = null;
            }

            if (ThemeColorsIndicatorView != null)
            {
                ThemeColorsIndicatorView.Dispose();
                ThemeColorsIndicatorView = null;
            }

            if (UpImageView != null)
            {
                UpImageView.Dispose();
                UpImageView = null;
            }
        }
    }
}
