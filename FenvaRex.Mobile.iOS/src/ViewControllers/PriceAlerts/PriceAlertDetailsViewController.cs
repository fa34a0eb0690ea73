/*
 * Edits one price alert. The user enters a price, picks a market direction and expiry, and sets,
 * updates or deletes the alert; a cancel and try-again pair sits beside the error view. The chart
 * view, its floating button and the hidden/visible constraints are handed to the simple-chart base
 * class through the overridden properties. StyleViews themes each control after the base styling.
 * Bind runs the base bindings, then one setup helper per control group, each adding to the same
 * set.
 */
using FenvaRex.Mobile.Core.ViewModels.PriceAlerts.PriceAlertDetails;
using FenvaRex.Mobile.iOS.Controls.Transactions;
using FenvaRex.Mobile.iOS.Converters.PriceAlerts;
using FenvaRex.Mobile.iOS.Extensions;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.iOS.UILibrary.Extensions;
using FenvaRex.Mobile.iOS.UILibrary.TextInputs;
using FenvaRex.Mobile.iOS.ViewControllers.Charts;
using Foundation;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Ios.Presenters.Attributes;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewControllers.PriceAlerts
{
    [MvxChildPresentation(ViewModelType = typeof(Core.ViewModels.ShellViewModel)),
        Register(nameof(PriceAlertDetailsViewController))]
    public class PriceAlertDetailsViewController : MarketSimpleChartViewControllerBase<PriceAlertDetailsViewModel>
    {
        /// <summary>
        /// Opts in to the base class's title binding; the custom TitleView is bound separately in
        /// SetupChartAndChartButton.
        /// </summary>
        protected override bool ShouldBindTitle
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// The chart base reads this and the next three properties to find the chart view, its
        /// toggle button and the two constraints it switches between.
        /// </summary>
        protected override CiSimpleChartView ChartContainer
        {
            get
            {
                return ChartView;
            }
        }

        protected override CiButton HookChartButton
        {
            get
            {
                return ChartFloatingButton;
            }
        }

        protected override NSLayoutConstraint ChartContainerHiddenConstraint
        {
            get
            {
                return ConstraintChartContainerHidden;
            }
        }

        protected override NSLayoutConstraint ChartContainerVisibleConstraint
        {
            get
            {
                return ConstraintChartContainerVisible;
            }
        }

        /// <summary>
        /// The 7-point left title inset on ShowGraphButton is reapplied every time the view is
        /// about to appear, after the base appearance work.
        /// </summary>
        public override void ViewWillAppear(bool animated)
        {
            base.ViewWillAppear(animated);

            ShowGraphButton.TitleEdgeInsets = new UIEdgeInsets(0, 7, 0, 0);
        }

        protected override void StyleViews(MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<IMvxBindingContextOwner, PriceAlertDetailsViewModel> set)
        {
            // Base styling runs first, so any value set below wins over what the base applied.
            base.StyleViews(set);

            // The set-alert button uses the blue button style with a white add icon.
            SetPriceAlertButton.ApplyStyle(ThemeServices.GetView<IBlueCiButtonView>());
            SetPriceAlertButton.TintColor = UIColor.White;
            SetPriceAlertButton.SetImage(CiImages.CoreAdd, UIControlState.Normal);

            // The market direction segments are tinted orange.
            MarketDirectionView.SegmentedControlView.TintColor = Theme.ColorPalette.CiOrange;

            // Cancel, delete and try-again share the outline secondary style. Delete, try-again
            // and update keep white titles while disabled.
            CancelButton.ApplyStyle(ThemeServices.GetView<IOutlineSecondaryCiButtonView>());
            CancelButton.TintColor = Theme.ColorPalette.GreyText;
            // The floating chart button is filled with the primary colour and shows a white chart
            // icon. RoundCorners is passed that same colour converted to a CGColor.
            ChartFloatingButton.BackgroundColor = Theme.ColorPalette.Primary;
            ChartFloatingButton.TintColor = UIColor.White;
            ChartFloatingButton.SetImage(CiImages.Chart, UIControlState.Normal);

            ChartFloatingButton.RoundCorners(half: true, color: Theme.ColorPalette.Primary.ToCG());

            DeleteButton.ApplyStyle(ThemeServices.GetView<IOutlineSecondaryCiButtonView>());
            DeleteButton.SetTitleColor(UIColor.White, UIControlState.Disabled);
            // The error panel gets a 0.5-point border in the separator colour and red 15-point
            // book-weight text, matching the red warning icon tint.
            ErrorView.Layer.BorderColor = Theme.ColorPalette.SeperatorLine.CGColor;
            ErrorView.Layer.BorderWidth = 0.5f;
            ErrorLabel.Font = Theme.FontSetting.Book(15);
            ErrorLabel.TextColor = Theme.ColorPalette.CiRed;
            TryAgainButton.ApplyStyle(ThemeServices.GetView<IOutlineSecondaryCiButtonView>());
            TryAgainButton.SetTitleColor(UIColor.White, UIControlState.Disabled);
            UpdateButton.ApplyStyle(ThemeServices.GetView<IBlueCiButtonView>());
            UpdateButton.SetTitleColor(UIColor.White, UIControlState.Disabled);
            // The bottom bar takes the top-border-and-shadow container style.
            ViewBottomBar.ApplyStyle(ThemeServices.GetView<ICiTopBorderAndShadowContainerView>());
            WarningImageView.TintColor = Theme.ColorPalette.CiRed;
        }

        protected override void Bind(MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<IMvxBindingContextOwner, PriceAlertDetailsViewModel> set)
        {
            // Base bindings go first. Each helper below adds bindings for one group of controls to
            // the same set, and the set is applied after Bind returns.
            base.Bind(set);

            SetupPriceEntry(set);
            SetupPriceAlertButton(set);
            SetupDeletePriceAlertButton(set);
            SetupCancelButton(set);
            SetupTryAgainButton(set);
            SetupUpdatePriceAlertButton(set);
            SetupChartAndChartButton(set);
        }

        private void SetupChartAndChartButton(MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<MvvmCross.Binding.BindingContext.IMvxBindingContextOwner, PriceAlertDetailsViewModel> set)
        {
            // The chart view's ChartInformation property follows ChartInfoObject.
            set.Bind(ChartView)
                .For("ChartInformation").To(vm => vm.ChartInfoObject);

            // The floating button's Visibility is bound through the inverse visibility transformer
            // to IsChartVisible, not set directly on the button.
            set.Bind(ChartFloatingButton.BindInverseVisibilityTransformer())
                .For("Visibility")
                .To(vm => vm.IsChartVisible);

            // The title view shows the market name and the favourite state with its busy flag.
            // Tapping the title label runs GoBackCommand.
            set.Bind(TitleView)
                .For(iTitleView => iTitleView.TitleText)
                .To(vm => vm.Market);

            set.Bind(TitleView)
                .For(iTitleView => iTitleView.IsFavourite)
                .To(vm => vm.IsFavourite);

            set.Bind(TitleView)
                .For(iTitleView => iTitleView.IsFavouriteBusy)
                .To(vm => vm.IsFavouriteBusy);

            set.Bind(TitleView.TitleLabel)
                .For("Tap")
                .To(vm => vm.GoBackCommand);
        }

        private void SetupUpdatePriceAlertButton(MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<IMvxBindingContextOwner, PriceAlertDetailsViewModel> set)
        {
            // One flag, IsBusyUpdating, drives three things: the button's visibility through the
            // inverse transformer, its title through UpdateButtonTitleValueConverter, and its
            // activity indicator. A single view-model change therefore updates all three.
            set.Bind(UpdateButton.BindInverseVisibilityTransformer())
                .For("Visibility")
                .To(vm => vm.IsBusyUpdating);

            set.Bind(UpdateButton)
                .For("Title")
                .To(vm => vm.IsBusyUpdating)
                .WithConversion(new UpdateButtonTitleValueConverter());

            // Enabled uses a separate flag from busy: IsUpdateEnabled alone decides whether a tap
            // can reach UpdateCommand.
            set.Bind(UpdateButton)
                .For("Enabled")
                .To(vm => vm.IsUpdateEnabled);

            set.Bind(UpdateButton)
                .For("Tap")
                .To(vm => vm.UpdateCommand);

            set.Bind(UpdateButton.ActivityIndicatorView)
                .For("IsBusy")
                .To(vm => vm.IsBusyUpdating);
        }

        private void SetupTryAgainButton(MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<IMvxBindingContextOwner, PriceAlertDetailsViewModel> set)
        {
            // Try-again follows the update button's title, enabled, tap and indicator pattern,
            // driven by IsBusyTryingAgain, but has no visibility binding here.
            set.Bind(TryAgainButton)
                .For("Title")
                .To(vm => vm.IsBusyTryingAgain)
                .WithConversion(new TryAgainButtonTitleValueConverter());

            set.Bind(TryAgainButton)
                .For("Enabled")
                .To(vm => vm.IsTryAgainEnabled);

            set.Bind(TryAgainButton)
                .For("Tap")
                .To(vm => vm.TryAgainCommand);

            set.Bind(TryAgainButton.ActivityIndicatorView)
                .For("IsBusy")
                .To(vm => vm.IsBusyTryingAgain);
        }

        private void SetupCancelButton(MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<IMvxBindingContextOwner, PriceAlertDetailsViewModel> set)
        {
            // Cancel binds only its tap; it has no title, enabled or busy binding.
            set.Bind(CancelButton)
                .For("Tap")
                .To(vm => vm.CancelCommand);
        }

        private void SetupDeletePriceAlertButton(MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<IMvxBindingContextOwner, PriceAlertDetailsViewModel> set)
        {
            // Delete mirrors update: IsBusyDeleting drives visibility through the inverse
            // transformer, the title converter and the activity indicator, while IsDeleteEnabled
            // gates taps on DeleteCommand.
            set.Bind(DeleteButton.BindInverseVisibilityTransformer())
                .For("Visibility")
                .To(vm => vm.IsBusyDeleting);

            set.Bind(DeleteButton)
                .For("Title")
                .To(vm => vm.IsBusyDeleting)
                .WithConversion(new DeleteButtonTitleValueConverter());

            set.Bind(DeleteButton)
                .For("Enabled")
                .To(vm => vm.IsDeleteEnabled);

            set.Bind(DeleteButton)
                .For("Tap")
                .To(vm => vm.DeleteCommand);

            set.Bind(DeleteButton.ActivityIndicatorView)
                .For("IsBusy")
                .To(vm => vm.IsBusyDeleting);
        }

        private void SetupPriceAlertButton(MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<IMvxBindingContextOwner, PriceAlertDetailsViewModel> set)
        {
            // Both the title and the visibility of the set-alert button follow IsMarketAlertSet.
            set.Bind(SetPriceAlertButton)
                .For("Title")
                .To(vm => vm.IsMarketAlertSet)
                .WithConversion(new SetPriceAlertButtonTitleValueConverter());

            // The flag first goes through BoolToStringValueConverter with bool.TrueString as its
            // parameter, and that result feeds Visibility on the inverse transformer.
            set.Bind(SetPriceAlertButton.BindInverseVisibilityTransformer())
                .For("Visibility")
                .To(vm => vm.IsMarketAlertSet)
                .WithConversion(new BoolToStringValueConverter(), bool.TrueString);

            set.Bind(SetPriceAlertButton)
                .For("Tap")
                .To(vm => vm.SetAlertCommand);
        }

        private void SetupPriceEntry(MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<IMvxBindingContextOwner, PriceAlertDetailsViewModel> set)
        {
            // The decimal input binds its default property to AlertPrice and its placeholder label
            // to AlertPriceName.
            set.Bind(AlertPriceEntry)
                .To(vm => vm.AlertPrice);

            set.Bind(AlertPriceEntry.LabelPlaceholder)
                .To(vm => vm.AlertPriceName);

            // The direction control and the expiry options bind whole sub-view-models rather than
            // single values.
            set.Bind(MarketDirectionView.MarketDirectionSegmentedViewModel)
                .To(vm => vm.MarketDirectionSegmentedViewModel);

            set.Bind(PriceAlertExpiryOptionsView)
                .To(vm => vm.PriceAlertExpiry);
        }

        [Outlet]
        private CiDecimalTextInput AlertPriceEntry { get; set; }

        [Outlet]
        private CiButton CancelButton { get; set; }

        /// <summary>
        /// Handed to the chart base as HookChartButton and styled as a round, primary-coloured
        /// floating button.
        /// </summary>
        [Outlet]
        private CiButton ChartFloatingButton { get; set; }

        [Outlet]
        private CiSimpleChartView ChartView { get; set; }

        /// <summary>
        /// The two constraints exposed to the chart base for the hidden and visible chart container
        /// layouts.
        /// </summary>
        [Outlet]
        private NSLayoutConstraint ConstraintChartContainerHidden { get; set; }

        [Outlet]
        private NSLayoutConstraint ConstraintChartContainerVisible { get; set; }

        [Outlet]
        private CiButton DeleteButton { get; set; }

        [Outlet]
        private UILabel ErrorLabel { get; set; }

        [Outlet]
        private UIView ErrorView { get; set; }

        [Outlet]
        private CiMarketDirectionSegmentedControlView MarketDirectionView { get; set; }

        [Outlet]
        private PriceAlertExpiryOptionsView PriceAlertExpiryOptionsView { get; set; }

        [Outlet]
        private CiButton SetPriceAlertButton { get; set; }

        [Outlet]
        private CiButton TryAgainButton { get; set; }

        [Outlet]
        private CiButton UpdateButton { get; set; }

        [Outlet]
        private UIView ViewBottomBar { get; set; }

        [Outlet]
        private UIView ViewBottomBarButtons { get; set; }

        [Outlet]
        private UIView ViewBottomBarContainer { get; set; }

        [Outlet]
        private UIView ViewCancelTryAgainButtons { get; set; }

        [Outlet]
        private UIView ViewDeleteUpdateButtons { get; set; }

        [Outlet]
        private UIImageView WarningImageView { get; set; }

        private void ReleaseDesignerOutlets()
        {
        }
    }
}
