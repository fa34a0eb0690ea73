/*
 * Builds the support screen: a live chat button, a table of feedback menu items and the product
 * tour controls. BeforeBinding hooks the chat button to GoToLiveChatCommand, registers the
 * feedback cell nib and applies fixed colours. Bind fills the table from FeedbackMenuItems and
 * binds the tour name, tour screen and tour action button. StyleViews adds a background colour
 * binding for the line above the table before running the base styling.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Controls;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.ViewModels.Menu;
using FenvaRex.Mobile.iOS.Stylers;
using FenvaRex.Mobile.iOS.TableViewCells.Menu;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.iOS.Utilities;
using FenvaRex.Mobile.iOS.ViewControllers.Base;
using Foundation;
using MvvmCross.Platforms.Ios.Binding.Views;
using MvvmCross.Platforms.Ios.Presenters.Attributes;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewControllers.Menu
{
    [Register("SupportViewController")]
    public class SupportViewController : DetailViewControllerBase<SupportViewModel>
    {
        [Outlet]
        private CiButton ChatButton { get; set; }

        [Outlet]
        private UITableView MenuTableView { get; set; }

        [Outlet]
        private CiLabel SupportHeaderLabel { get; set; }

        [Outlet]
        private UIView TableViewTopLineView { get; set; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void BeforeBinding()
        {
            ChatButton.SendActionForControlEvents(UIControlEvent.TouchUpInside);
            // Each tap runs GoToLiveChatCommand with a null parameter.
            ChatButton.TouchUpInside += (s, e) => ViewModel.GoToLiveChatCommand.Execute(null);

            // Registered under the same key the table source uses in Bind.
            MenuTableView.RegisterNibForCellReuse(FeedbackTableViewCell.Nib, FeedbackTableViewCell.Key);

            SetStyles();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Bind(MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<MvvmCross.Binding.BindingContext.IMvxBindingContextOwner, SupportViewModel> set)
        {
            var source = new MvxSimpleTableViewSource(MenuTableView, FeedbackTableViewCell.Key);

            using (PerformanceGuard.Check())
            {
                // Tapped rows are deselected again after selection.
                source.DeselectAutomatically = true;
                MenuTableView.Source = source;
                MenuTableView.ReloadData();
            }

            set.Bind(source).To(vm => vm.FeedbackMenuItems);

            // The tour name is read once from the navigation service's parameter under the
            // screen-name key; the Support string is used when that value cannot be resolved.
            set.Bind(ProductTourNameTextView)
               .To(vm => vm.NavService.TourParameter[ParameterConstants.ScreenName])
               .Mode(MvvmCross.Binding.MvxBindingMode.OneTime)
               .WithFallback(StringConstants.Support);
            // Bound once to a constant, so later changes to that constant do not reach the view.
            set.Bind(this.ProductTourScreenView()).To(vm => AppConstants.EnableProductTourOnAppStart).Mode(MvvmCross.Binding.MvxBindingMode.OneTime);
            set.Bind(this.ProductTourActionButton()).For(v => v.BindDown()).To(vm => vm.ProductTourCommand).Mode(MvvmCross.Binding.MvxBindingMode.OneWay);
            set.Bind(this.ProductTourActionButton()).For(v => v.BindTouchUpInside()).To(vm => vm.DismissProductTourPopoverCommand);
            // Enabled is the inverse of IsProductTourShown read once, while Hidden follows
            // IsProductTourShown one-way, so the button hides whenever the tour is shown.
            set.Bind(this.ProductTourActionButton()).For(v => v.BindEnabled()).To(vm => vm.IsProductTourShown).Mode(MvvmCross.Binding.MvxBindingMode.OneTime).WithConversion(new InvertedBoolConverter());

            set.Bind(this.ProductTourActionButton()).For(v => v.Hidden).To(vm => vm.IsProductTourShown).Mode(MvvmCross.Binding.MvxBindingMode.OneWay);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void StyleViews(MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<MvvmCross.Binding.BindingContext.IMvxBindingContextOwner, SupportViewModel> set)
        {
            // The line's colour comes from a binding to a constant rather than a direct
            // assignment; the base styling runs after it.
            set.Bind(TableViewTopLineView)
               .For(v => v.BindBackgroundColor())
               .To(vm => StylerColors.White);

            base.StyleViews(set);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetStyles()
        {
            // Colours here are set directly, once, from BeforeBinding, and are not bound.
            ChatButton.BackgroundColor = StylerColors.BlueColor;
            ChatButton.SetTitleColor(StylerColors.White, UIControlState.Normal);

            View.BackgroundColor = StylerColors.Grey10Color;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReleaseDesignerOutlets()
        {
            // Each outlet is disposed and nulled only if present, so repeat calls are harmless.
            if (ChatButton != null)
            {
                ChatButton.Dispose();
                ChatButton = null;
            }

            if (MenuTableView != null)
            {
                MenuTableView.Dispose();
                MenuTableView = null;
            }

            if (SupportHeaderLabel != null)
            {
                SupportHeaderLabel.Dispose();
                SupportHeaderLabel = null;
            }

            if (TableViewTopLineView != null)
            {
                TableViewTopLineView.Dispose();
                TableViewTopLineView = null;
            }
        }
    }
}
