/*
 * Position details screen that picks a summary layout by user role, inflates it into a stub, and
 * binds the sell, buy-more and corporate action buttons and two alternative top info blocks to the
 * view model. Button captions and the sell style are copied once in SetupTexts, while commands and
 * visibility go through bindings in Bind. Bind also hands the summary view, both info containers
 * and the optional crypto disclaimer their data contexts directly. InitializeViewFields finds the
 * views that these later steps use.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Views;
using AndroidX.AppCompat.Widget;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Core.ViewModels.Positions;
using FenvaRex.Mobile.Droid.Attributes.Presentation;
using FenvaRex.Mobile.Droid.Controls.Crypto;
using FenvaRex.Mobile.Droid.Controls.Portfolio.Interfaces;
using FenvaRex.Mobile.Droid.UILibrary;
using FenvaRex.Mobile.Droid.Fragments.Transactions.Positions.Base;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.Plugin.Visibility;

// ReSharper disable once CheckNamespace
namespace FenvaRex.Mobile.Droid.Fragments.Transactions.Positions
{
    /// <summary>
    /// The screen is shown in the shell's content area and added to the back stack, so back
    /// navigation returns to the previous screen.
    /// </summary>
    [CiDetailPresentation(typeof(ShellViewModel), Resource.Id.ShellContent, AddToBackStack = true)]
    [Android.Runtime.Register("fenvarex.mobile.droid.fragments.PositionDetailsV2Fragment")]
    public class PositionDetailsV2Fragment : PositionDetailsFragmentBase<PositionDetailsV2ViewModel>
    {
        protected override int FragmentId => Resource.Layout.FragmentPositionDetailsV2;
        protected override int FragmentContentViewId => 2131492971;
        protected override int FragmentContentViewContainerId => Resource.Id.ShellContent;
        protected override int ViewToPutChartUnderResourceId => Resource.Id.CalculatorPricesContainer;
        protected override int MainButtonResourceId => Resource.Id.SellButton1;
        protected override int ConstraintLayoutForAnimationResourceId => Resource.Id.TradeOrderSummaryWithToolbarView;

        /// <summary>
        /// Adds the floating chart button and both trade buttons to the base class's list of
        /// keyboard-volatile controls.
        /// </summary>
        protected override IEnumerable<View> KeyboardStateVolatileControls 
            => base.KeyboardStateVolatileControls
                .Concat(new[]
                {
                    ChartFloatingButton,
                    _buyMoreButton,
                    _sellButton
                });

        /// <summary>
        /// Held only by its interface, because the concrete view depends on which summary layout
        /// was inflated.
        /// </summary>
        private IPositionDetailsContextOwner _detailsSummaryView;

        private CiButton _sellButton;
        private CiButton _buyMoreButton;
        private CryptoDisclaimerView _cryptoDisclaimerView;

        private CiButton _corporateActionButton;

        private MvvmCross.Platforms.Android.Binding.Views.MvxFrameControl _viewTradeOrderTopInfoContainer;
        private MvvmCross.Platforms.Android.Binding.Views.MvxFrameControl _viewTradeOrderTopInfoWithMarketContainer;

        protected override void InitializeViewFields()
        {
            base.InitializeViewFields();

            // Cash equity users get their own summary layout, and every other user gets the V2
            // summary.
            var viewStubLayoutId = ViewModel.UserRoles.IsCashEquityUser
                ? Resource.Layout.UserControlPositionDetailsSummaryCashEquity
                : Resource.Layout.UserControlPositionDetailsV2Summary;

            var positionDetailsSummaryViewStub = FragmentView.FindViewById<ViewStubCompat>(Resource.Id.IncludeSummaryView);
            positionDetailsSummaryViewStub.LayoutResource = viewStubLayoutId;

            // Inflating replaces the stub with the chosen layout, so the summary view is searched
            // inside the inflated view.
            var positionDetailsSummaryView = positionDetailsSummaryViewStub.Inflate();
            // Because of the explicit cast, both layouts must contain a TradeOrderSummaryView that
            // implements IPositionDetailsContextOwner.
            _detailsSummaryView = (IPositionDetailsContextOwner)positionDetailsSummaryView.FindViewById(Resource.Id.TradeOrderSummaryView);

            _cryptoDisclaimerView = FindViewById<CryptoDisclaimerView>(Resource.Id.CryptoDisclaimerView);

            _sellButton = FindViewById<CiButton>(Resource.Id.SellButton1);
            _buyMoreButton = FindViewById<CiButton>(Resource.Id.BuyMoreButton);

            _viewTradeOrderTopInfoContainer = FindViewById<MvvmCross.Platforms.Android.Binding.Views.MvxFrameControl>(Resource.Id.viewTradeOrderTopInfoContainer);
            _viewTradeOrderTopInfoWithMarketContainer =
                FindViewById<MvvmCross.Platforms.Android.Binding.Views.MvxFrameControl>(Resource.Id
                    .viewTradeOrderTopInfoWithMarketContainer);

            _corporateActionButton = FindViewById<CiButton>(Resource.Id.CorporateActionButton);
        }

        protected override void SetupTexts()
        {
            base.SetupTexts();

            // These are plain assignments, not bindings, so later changes to these view model
            // values do not reach the buttons.
            _sellButton.Text = ViewModel.SellButtonTitle;
            _sellButton.ButtonStyle = ViewModel.SellButtonStyle;
            _buyMoreButton.Text = ViewModel.BuyButtonTitle;

            _corporateActionButton.Text = ViewModel.CorporateActionMessage;
        }

        protected override void Bind(MvxFluentBindingDescriptionSet<IMvxFragmentView<PositionDetailsV2ViewModel>, PositionDetailsV2ViewModel> set)
        {
            base.Bind(set);

            set.Bind(_sellButton).To(vm => vm.NavigateToSellCommand);
            set.Bind(_buyMoreButton).To(vm => vm.NavigateToBuyMoreCommand);

            // The two containers are bound to opposite values of IsInCompactMode. In compact mode
            // the container with the market shows and the plain one hides; otherwise it is the
            // reverse.
            set.Bind(_viewTradeOrderTopInfoContainer).For("AnimatedVisibility")
                .To(vm => vm.TransactionSummaryPO.IsInCompactMode)
                .WithConversion<Core.Converters.InvertedBoolConverter>();

            set.Bind(_viewTradeOrderTopInfoWithMarketContainer).For("AnimatedVisibility")
                .To(vm => vm.TransactionSummaryPO.IsInCompactMode);

            // Visibility is read once, while the command binding below stays live.
            set.Bind(_corporateActionButton).For(v => v.BindVisible()).To(vm => vm.HasCorporateAction).OneTime();
            set.Bind(_corporateActionButton).To(vm => vm.NavigateToCorporateActionWebViewCommand);

            // Both containers take the summary object as their own data context, so bindings
            // inside them resolve against it instead of the view model.
            _viewTradeOrderTopInfoWithMarketContainer.DataContext = ViewModel.TransactionSummaryPO;
            _viewTradeOrderTopInfoContainer.DataContext = ViewModel.TransactionSummaryPO;

            // The summary view gets a data context only when the summary object implements the V2
            // summary interface; otherwise it is left unchanged.
            if (ViewModel.TransactionSummaryPO is Core.PresentationObjects.Portfolio.Interfaces.IPositionDetailsV2SummaryPO detailsV2SummaryPo) 
            {
                _detailsSummaryView.DataContext = detailsV2SummaryPo;
            }

            // The disclaimer view is optional in the layout. When it is found, it takes the view
            // model as context, and its visibility follows IsDisclaimerVisible through the
            // visibility converter, with ViewStates.Gone as the parameter.
            if (_cryptoDisclaimerView != null)
            {
                _cryptoDisclaimerView.DataContext = ViewModel;
                set.Bind(_cryptoDisclaimerView)
                    .For(v => v.Visibility)
                    .To(vm => vm.IsDisclaimerVisible)
                    .WithConversion<MvxVisibilityValueConverter>(ViewStates.Gone)
                    .OneWay();
            }
        }
    }
}
