/*
 * Abstract base for nib-loaded theme rows. Subclasses supply the title label, a colour-indicator
 * view, a selected-check image and a separator. AwakeFromNib first prepares the label and rounds
 * the indicator, then calls Bind, which applies the selection background and colours and binds the
 * title and the check image's visibility to an IThemePO context.
 */
using System;
using FenvaRex.Mobile.Core.ViewModels.Settings.ThemesSettings.Interfaces;
using FenvaRex.Mobile.iOS.UILibrary;
using CoreAnimation;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Ios.Binding.Views;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewCells.TableViewCells.Settings
{
    public abstract class ThemeViewCellBase : MvxTableViewCell
    {
        /// <summary>
        /// The indicator's layer border is 1 point wide and its corners have a 4-point radius.
        /// </summary>
        const int ThemeColorsIndicatorViewBorderWidth = 1;
        const int ThemeColorsIndicatorViewCornerRadius = 4;

        protected ThemeViewCellBase(IntPtr handle) : base(handle)
        {
        }

        protected abstract CiLabel TitleLabel { get; }
        protected abstract UIView ColorsIndicatorView { get; }
        protected abstract UIImageView SelectedIndicatorImageView { get; }
        protected abstract UIView SeparatorIndicatorView { get; }

        public override void AwakeFromNib()
        {
            base.AwakeFromNib();

            // Lines = 0 lets a long theme name wrap instead of being cut off.
            this.TitleLabel.Lines = 0;

            this.ColorsIndicatorView.Layer.CornerRadius = ThemeColorsIndicatorViewCornerRadius;
            this.ColorsIndicatorView.Layer.BorderWidth = ThemeColorsIndicatorViewBorderWidth;

            this.Bind();
        }

        /// <summary>
        /// Virtual. An override should call base, because this method also sets the selection style
        /// and colours before it creates the bindings.
        /// </summary>
        protected virtual void Bind()
        {
            this.SelectionStyle = UITableViewCellSelectionStyle.Gray;
            this.SelectedBackgroundView = new UIView()
            {
                BackgroundColor = Appearance.BaseSurface1Color
            };

            this.SetStyles();

            var bindingSet = this.CreateBindingSet<ThemeViewCellBase, IThemePO>();

            bindingSet.Bind(this.TitleLabel).To(vm => vm.DisplayableTitle);
            // The inverse converter turns IsSelected true into Hidden false, so the check image is
            // visible only on the selected theme's row.
            bindingSet.Bind(this.SelectedIndicatorImageView).For(p => p.Hidden).To(vm => vm.IsSelected).WithConversion(new BoolInverseConverter());

            bindingSet.Apply();
        }

        void SetStyles()
        {
            this.BackgroundColor = Appearance.BackgroundColor;
            this.SeparatorIndicatorView.BackgroundColor = Appearance.TableSeparator1Color;
            // The layer takes a CGColor, so the UIColor is converted for the indicator's border.
            this.ColorsIndicatorView.Layer.BorderColor = Appearance.TableSeparator1Color.CGColor;

            this.TitleLabel?.ApplyStyling(lbl =>
            {
                lbl.TextStyle = CiLabelTextStyle.BodyRegular3;
                lbl.TextColorToken = CiCustomTextColorToken.Primary;
                lbl.BackgroundColorToken = CiCustomBackgroundColorToken.ScreenDefaultBg;
            }).ConfigureBasicLabel();
        }
    }
}
