/*
 * Builds a settings table row entirely in code: a wrapping title label bound to DisplayableTitle
 * of an ILinkedAccountPO context, plus a radio-button image that reflects a selection flag. Both
 * constructors run Initialize, StyleViews and Bind in that order, because styling and binding both
 * touch views that only exist after Initialize. The flag is pushed in from outside through
 * IsSelected, and each push reruns StyleViews to swap the image, the tint and the cell's Selected
 * state.
 */
using System;
using FenvaRex.Mobile.Core.ViewModels.Settings.ThemesSettings.Interfaces;
using FenvaRex.Mobile.iOS.UILibrary;
using Foundation;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Ios.Binding.Views;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewCells.TableViewCells.Settings
{
    public class LinkedAccountViewCell : MvxTableViewCell
    {
        CiLabel _titleLabel;
        UIImageView _checkIcon;
        UIView _innerContainer;
        /// <summary>
        /// Written only by the IsSelected setter; it starts false, so a fresh cell shows the
        /// unchecked image.
        /// </summary>
        bool _isSelected;

        public LinkedAccountViewCell() : base()
        {
            this.Initialize();
            this.StyleViews();
            this.Bind();
        }

        public LinkedAccountViewCell(IntPtr handle) : base(handle)
        {
            this.Initialize();
            this.StyleViews();
            this.Bind();
        }

        /// <summary>
        /// Write-only. Every assignment restyles the whole cell, including reloading the image from
        /// the bundle, even when the value does not change.
        /// </summary>
        public bool IsSelected
        {
            set
            {
                _isSelected = value;

                this.StyleViews();
            }
        }

        /// <summary>
        /// Creates the view tree: an inner container inside ContentView, with the label and the
        /// check image inside that container.
        /// </summary>
        void Initialize()
        {
            this.TranslatesAutoresizingMaskIntoConstraints = false;
            this.ContentView.TranslatesAutoresizingMaskIntoConstraints = false;

            this._innerContainer = new UIView();
            this._innerContainer.TranslatesAutoresizingMaskIntoConstraints = false;
            this.ContentView.AddSubview(this._innerContainer);

            this._titleLabel = new CiLabel();
            this._titleLabel.LineBreakMode = UILineBreakMode.WordWrap;
            // Lines = 0 together with word wrap lets a long account title take as many lines as it
            // needs instead of being truncated.
            this._titleLabel.Lines = 0;
            this._titleLabel.RegisterForDynamicTextSizeCategoryDidChangeNotification();
            this._titleLabel.ApplyStyling(lbl =>
            {
                lbl.TextStyle = CiLabelTextStyle.BodyRegular2;
                lbl.TextColorToken = CiCustomTextColorToken.Primary;
                lbl.BackgroundColorToken = CiCustomBackgroundColorToken.BaseSurface2;
                lbl.Size = CiLabelSize.Medium;
            }).ConfigureBasicLabel(LabelAppearance.PriceDefault);
            this._titleLabel.TranslatesAutoresizingMaskIntoConstraints = false;
            this._innerContainer.AddSubview(this._titleLabel);

            this._checkIcon = new UIImageView();
            this._checkIcon.TranslatesAutoresizingMaskIntoConstraints = false;
            this._innerContainer.AddSubview(this._checkIcon);
        }

        void StyleViews()
        {
            // Container
            this._innerContainer.BackgroundColor = UIColor.Clear;

            // Check icon
            var imageName = this._isSelected ? "ic_radiobutton_checked" : "ic_radiobutton_unchecked";
            // Selected picks the checked image with the button background colour; unselected picks
            // the unchecked image with TextColorDark3.
            var tintColor = this._isSelected ? Appearance.ButtonBackgroundColor : Appearance.TextColorDark3;

            this._checkIcon.Image = UIImage.FromBundle(imageName).ImageWithRenderingMode(UIImageRenderingMode.AlwaysOriginal);
            this._checkIcon.TintColor = tintColor;

            // Cell content view
            this.Selected = _isSelected;
            // Selected is copied from the flag so that the cell shows its gray selection style,
            // with the BaseSurface1Color background set below, while the account is chosen.
            this.SelectionStyle = UITableViewCellSelectionStyle.Gray;
            // SelectedBackgroundView is created here when the table style does not provide one;
            // then only its colour is changed.
            if (this.SelectedBackgroundView == null)
                this.SelectedBackgroundView = new UIView();
            this.SelectedBackgroundView.BackgroundColor = Appearance.BaseSurface1Color;
        }

        void Bind()
        {
            // Only the title is bound to the context. Selection does not come from this binding
            // set but from IsSelected, and Apply is needed before the description takes effect.
            var bindingSet = this.CreateBindingSet<LinkedAccountViewCell, ILinkedAccountPO>();

            bindingSet.Bind(this._titleLabel).To(vm => vm.DisplayableTitle);

            bindingSet.Apply();
        }
    }
}
