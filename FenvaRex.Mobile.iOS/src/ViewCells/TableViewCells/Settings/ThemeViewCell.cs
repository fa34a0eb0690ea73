/*
 * Displays one theme choice in the settings list by handing its nib outlets to ThemeViewCellBase.
 * Four protected property overrides map the label, colors indicator, check image and separator
 * onto the base's view properties. AwakeFromNib and Bind only call the base, so the styling and
 * binding for these views come from it. ReleaseDesignerOutlets disposes the four views.
 */
using FenvaRex.Mobile.Core.PresentationObjects.Wrapper.Settings.ThemeSettings;
using FenvaRex.Mobile.iOS.UILibrary;
using Foundation;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewCells.TableViewCells.Settings
{
    [Register("ThemeViewCell")]
    public class ThemeViewCell : ThemeViewCellBase
    {
        public static readonly NSString Key = new NSString(nameof(ThemeViewCell));
        public static readonly UINib Nib;

        private UIImageView _checkImageView;
        private UIView _separatorView;
        private CiLabel _textLabel;
        private UIView _themeColorsIndicatorView;

        /// <summary>
        /// These overrides return the raw fields, so they are null until the nib sets the outlets
        /// and null again after ReleaseDesignerOutlets.
        /// </summary>
        protected override CiLabel TitleLabel => _textLabel;

        protected override UIView ColorsIndicatorView => _themeColorsIndicatorView;

        protected override UIImageView SelectedIndicatorImageView => _checkImageView;

        protected override UIView SeparatorIndicatorView => _separatorView;
        
        static ThemeViewCell()
        {
            // Loaded once for the type from the main bundle under the class name.
            Nib = UINib.FromName(nameof(ThemeViewCell), NSBundle.MainBundle);
        }
        
        public override void AwakeFromNib()
        {
            base.AwakeFromNib();
        }
        
        /// <summary>
        /// Adds no bindings of its own. UpDownThemeViewCell overrides the same method and adds its
        /// bindings after calling base.
        /// </summary>
        protected override void Bind()
        {
            base.Bind();
        }

        [Outlet]
        private UIImageView CheckImageView
        {
            get => _checkImageView;
            set => _checkImageView = value;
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

        /// <summary>
        /// Disposes and clears each outlet that is set, which also makes the base's view properties
        /// return null afterwards.
        /// </summary>
        private void ReleaseDesignerOutlets()
        {
            if (CheckImageView != null)
            {
                CheckImageView.Dispose();
                CheckImageView = null;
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
        }
    }
}
