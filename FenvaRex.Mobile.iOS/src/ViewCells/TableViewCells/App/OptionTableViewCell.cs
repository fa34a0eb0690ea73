/*
 * Table cell that shows an option's title, value and a Font Awesome icon button, all bound through
 * MvvmCross to an OptionConfiguration data context. AwakeFromNib styles the button and applies the
 * main binding set. The icon button either fires the option's TapCommand or, when a spotlight
 * presentation object is held, mirrors the icon code into that object's text. Setting SpotlightPO
 * adds a second binding set for the spotlight text and makes a tap on the spotlight trigger the
 * icon button as if it had been touched.
 */
using System;
using FenvaRex.Domain.StyleConstants;
using FenvaRex.Mobile.Core.PresentationObjects.Spotlight.Interfaces;
using FenvaRex.Mobile.Core.Spotlight;
using FenvaRex.Mobile.iOS.AppStyling;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.Shared.Models.DataModels;
using Foundation;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Ios.Binding.Views;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewCells.TableViewCells.App
{
    [Register(nameof(OptionTableViewCell))]
    public class OptionTableViewCell : MvxTableViewCell, ISpotlightPOHolder
    {
        #region [Variables]
        public static readonly NSString Key = new NSString(nameof(OptionTableViewCell));
        public static readonly UINib Nib;

        private UIImageView _iconImageView;
        private CiButton _itemImageButton;
        private UIView _separator;
        private CiLabel _titleLabel;
        private NSLayoutConstraint _titleToContainerLeadingConstraint;
        private CiLabel _valueLabel;
       
        /// <summary>
        /// Spotlight presentation object set through SpotlightPO; when it is non-null at binding
        /// time, it changes how the icon button is wired.
        /// </summary>
        private ISpotlightPO _spotlightPO;

        #endregion

        #region [Life Cycle]

        protected OptionTableViewCell(IntPtr handle) : base(handle) { }

        public override void AwakeFromNib()
        {
            // White is only the starting tint; the TintColor binding applied below replaces it
            // once the data context supplies a colour.
            _iconImageView.TintColor = UIColor.White;

            SetStyles();
            ApplyBindings();
        }

        public ISpotlightPO SpotlightPO
        {
            set
            {
                // value must be non-null, since the binding below reads its TextSpotlightPO.
                _spotlightPO = value;
                // A separate binding set, applied at once, so the spotlight text follows
                // IconCharacterCode even though ApplyBindings has already run.
                var spotlightBindingSet = this.CreateBindingSet<OptionTableViewCell, OptionConfiguration>();
                spotlightBindingSet.Bind(_spotlightPO.TextSpotlightPO).For(spot => spot.Text).To(vm => vm.IconCharacterCode);
                spotlightBindingSet.Apply();
                // Forwards a tap on the spotlight to the button's TouchUpInside event, so the
                // button's handlers run as they would for a real touch.
                value.AddOnTapAction(() => _itemImageButton.SendActionForControlEvents(UIControlEvent.TouchUpInside));
            }
        }

        #endregion

        #region [Private]

        private void SetStyles()
        {
            _itemImageButton.ApplyIPOStyle(AppStyleConstants.FontAwesomeIconLargeIPO);
        }

        private void ApplyBindings()
        {
            var bindingSet = this.CreateBindingSet<OptionTableViewCell, OptionConfiguration>();

            bindingSet.Bind(_titleLabel).To(vm => vm.Title);
            // The view model's colour is converted to a UIColor before it reaches the icon image
            // view.
            bindingSet.Bind(_iconImageView).For(view => view.TintColor).To(vm => vm.TintColor).WithConversion(new CiColorToUIColorConverter());

            // Both branches bind the icon text the same way; they differ only in whether the
            // spotlight text follows the icon code or the button's Tap is routed to TapCommand.
            if (_spotlightPO != null)
            {
                // "FontAwesomeLargeIconFont" names a value converter that MvvmCross looks up by
                // that string.
                bindingSet.Bind(_itemImageButton).For(btn => btn.IconText).To(vm => vm.IconCharacterCode).WithConversion("FontAwesomeLargeIconFont");
                bindingSet.Bind(_spotlightPO.TextSpotlightPO).For(spot => spot.Text).To(vm => vm.IconCharacterCode);
            }
            else
            {
                bindingSet.Bind(_itemImageButton).For(btn => btn.IconText).To(vm => vm.IconCharacterCode).WithConversion("FontAwesomeLargeIconFont");
                bindingSet.Bind(_itemImageButton).For("Tap").To(vm => vm.TapCommand);
               
            }
            
            bindingSet.Bind(_valueLabel).To(vm => vm.Value);

            // Nothing is bound until Apply runs, so every Bind call above must come before it.
            bindingSet.Apply();
        }

        #endregion

        #region [Outlets]

        [Outlet]
        private UIImageView IconImageView { set => _iconImageView = value; }

        [Outlet]
        private CiButton ItemImageButton { set => _itemImageButton = value; }

        [Outlet]
        private UIView Separator { set => _separator = value; }

        [Outlet]
        private CiLabel TitleLabel { set => _titleLabel = value; }

        [Outlet]
        private NSLayoutConstraint TitleToContainerLeadingConstraint { set => _titleToContainerLeadingConstraint = value; }

        [Outlet]
        private CiLabel ValueLabel { set => _valueLabel = value; }

        /// <summary>
        /// Expects all six outlets to be connected, because each is disposed without a null check;
        /// each field is then cleared, so later code sees null rather than a released native
        /// object.
        /// </summary>
        private void ReleaseDesignerOutlets()
        {
            _titleLabel.Dispose();
            _titleLabel = null;

            _valueLabel.Dispose();
            _valueLabel = null;

            _iconImageView.Dispose();
            _iconImageView = null;

            _itemImageButton.Dispose();
            _itemImageButton = null;

            _titleToContainerLeadingConstraint.Dispose();
            _titleToContainerLeadingConstraint = null;

            _separator.Dispose();
            _separator = null;
        }

        #endregion
    }
}
