/*
 * Drives the trade confirmation screen: it looks up views from the expanded confirmation layout,
 * binds them to TradeConfirmationViewModel and its TransactionSummaryPO, and wires the close
 * button and a TransactionDetailsOrchestrator into the view lifecycle. InitializeViewFields finds
 * most controls and points the frame controls at TransactionSummaryPO. BeforeBind finds the two
 * top info containers and creates the order adapter, and Bind then uses them, so BeforeBind has to
 * come first. AttachEvents and DetachEvents add and remove the click handler and the
 * orchestrator's layout listener as a pair.
 */
using System.Collections.Generic;
using System.Linq;
using Android.OS;
using Android.Runtime;
using Android.Content;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView.ItemTemplates;
using MvvmCross.Platforms.Android;
using MvvmCross.Platforms.Android.Binding;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.Views;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.Plugin.Visibility;
using FenvaRex.Mobile.Core;
using FenvaRex.Mobile.Core.Converters.Common;
using FenvaRex.Mobile.Core.Converters.Trade;
using FenvaRex.Mobile.Core.Models.FormattedText;
using FenvaRex.Mobile.Core.StateManagers;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Droid.Attributes;
using FenvaRex.Mobile.Droid.Enums;
using FenvaRex.Mobile.Droid.UILibrary;
using FenvaRex.Mobile.Droid.Adapters.Base;
using FenvaRex.Mobile.Droid.Adapters.Transactions.Orders;
using FenvaRex.Mobile.Droid.Attributes.Presentation;
using FenvaRex.Mobile.Droid.Controls.RecyclerViews;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.Fragments.Charts;
using FenvaRex.Mobile.Droid.Interfaces;
using FenvaRex.Mobile.Droid.Orchestrators;
using FenvaRex.Mobile.Droid.Providers.DimensionProviders;
using FenvaRex.Mobile.Droid.TemplateSelectors.Transactions;
using FenvaRex.Mobile.Core.Converters;
using FenvaRex.Mobile.Core.ViewModels.Trade;
using FenvaRex.Mobile.Shared.Abstractions.Core.EventBroker.Enums;
using FenvaRex.Mobile.Shared.Abstractions.Core.EventBroker.Models;

namespace FenvaRex.Mobile.Droid.Fragments.Transactions.Trades
{
    /// <summary>
    /// Presentation settings place the fragment in the ContainerLayout view with slide animation
    /// resources and add it to the back stack.
    /// </summary>
    [CiDetailPresentation(typeof(ShellViewModel), Resource.Id.ContainerLayout, false,
        Resource.Animation.abc_slide_down, Resource.Animation.abc_slide_up,
        Resource.Animation.abc_slide_down, Resource.Animation.abc_slide_up,
        int.MinValue, null, false, null, "",
        MvxPopBackStack.Inclusive, false, AddToBackStack = true)]
    [Register("fenvarex.mobile.droid.fragments.TradeConfirmationFragment")]
    public class TradeConfirmationFragment : MarketSimpleChartFragmentBase<TradeConfirmationViewModel>, ITradeOrderDetailsControlsHolder
    {
        /// <summary>
        /// Created in BeforeBind as an OrderAdapter and emptied in OnDestroyView, so it is null
        /// until the first bind.
        /// </summary>
        private SubscribingRecyclerAdapter _adapter;
        /// <summary>
        /// Created lazily on the first AttachEvents and then kept, so later detach/attach cycles
        /// reuse the same GlobalLayoutListener instance that was registered.
        /// </summary>
        private TransactionDetailsOrchestrator _transactionDetailsOrchestrator;

        private CiButton _doneButton;
        private CiButton _viewPositionsButton;
        private CiButton _chartFloatingButton;
        private ImageButton _immediateCloseButton;

        private ConstraintLayout _fragmentTradeConfirmationConstraintLayout;
        private Space _spaceAboveNetQuantityLabel;

        private MvxFrameControl _tradeOrderInfoContainer;
        private MvxFrameControl _tradeSummarySegmentsContainer;

        private CiTextView _toolbarTitleTextView;
        private CiTextView _marketNameTextView;
        private CiTextView _netQuantityLabel;
        private CiTextView _marginLabel;
        private CiRecyclerView _recyclerView;

        /// <summary>
        /// Assigned in SetupAfterInflating rather than InitializeViewFields; exactly one of this
        /// pair is shown, depending on TransactionSummaryPO.IsInCompactMode.
        /// </summary>
        private MvxFrameControl _viewTradeOrderTopInfoContainer;
        private MvxFrameControl _viewTradeOrderTopInfoWithMarketContainer;

        #region ViewModelTexts

        /// <summary>
        /// Runs base text setup first, then fills the stop loss / take profit label, which is
        /// looked up again on each access of StopLossTakeProfitLabel.
        /// </summary>
        protected override void SetupTexts()
        {
            base.SetupTexts();

            var localization = ViewModel.LocalizationProvider;

            StopLossTakeProfitLabel.Text = localization["AddTakeProfitAndStopLoss"];
        }

        #endregion ViewModelTexts

        #region ViewModelColors

        protected override void SetupColors()
        {
            base.SetupColors();
            var theme = ViewModel.ThemeRepository;
            // Theme colors are read by key from the ThemeRepository and converted to Android
            // colors for the root layout background and the close icon tint.
            _fragmentTradeConfirmationConstraintLayout.SetBackgroundColor(theme["backgroundColor"].ToAndroidColor());
            _immediateCloseButton.SetColorFilter(theme["iconColor"].ToAndroidColor());
        }

        #endregion ViewModelColors

        #region Setup after OnCreateView / Bind stage

        /// <summary>
        /// The adapter and the top info containers must exist before Bind runs, because Bind
        /// targets them directly.
        /// </summary>
        protected override void BeforeBind()
        {
            base.BeforeBind();

            SetupAfterInflating();

            // The template selector chooses the item layout for each entry of
            // TransactionConfirmationItems.
            _adapter = new OrderAdapter((IMvxAndroidBindingContext)BindingContext) { ItemTemplateSelector = new TransactionOptionsTemplateSelector() };
            _recyclerView.SetAdapter(_adapter, false);
        }

        protected override void Bind(MvxFluentBindingDescriptionSet<IMvxFragmentView<TradeConfirmationViewModel>, TradeConfirmationViewModel> set)
        {
            base.Bind(set);

            set.Bind(_adapter).For(a => a.ItemsSource).To(vm => vm.TransactionConfirmationItems);

            set.Bind(this).For(p => p.ChartVisible).To(vm => vm.ChartVisible);
            // OneTime means the chart button's visibility is taken once at bind time; later
            // changes to ChartHookVisible are not applied.
            set.Bind(_chartFloatingButton).For(p => p.Visibility).To(vm => vm.ChartHookVisible).WithConversion("Visibility").OneTime();
            set.Bind(_chartFloatingButton).To(vm => vm.ChangeChartVisibility);

            //Price Section
            set.Bind(StopLossTakeProfitLabel).For(p => p.Visibility).To(vm => vm.ShowTakeProfitStopLossOptionLabel).WithConversion<MvxVisibilityValueConverter>();

            // The spacer and the net quantity label follow separate flags (IsNfaUser and
            // NfaPositionVisible), so the label can be hidden while its spacer still takes room.
            set.Bind(_spaceAboveNetQuantityLabel).For(p => p.Visibility).To(vm => vm.IsNfaUser).WithConversion<MvxVisibilityValueConverter>();
            set.Bind(_netQuantityLabel).For(p => p.FormattedText).To(vm => vm.AssociatedPositionsPO.AssociatedQuantityFormatted);
            set.Bind(_netQuantityLabel).For(p => p.Visibility).To(vm => vm.NfaPositionVisible).WithConversion<MvxVisibilityValueConverter>();

            set.Bind(_doneButton).To(vm => vm.DoneCommand);
            // Both button captions come from IsDirty through paired converters, so the primary and
            // secondary texts change together when the state changes.
            set.Bind(_doneButton).For(p => p.Text).To(vm => vm.IsDirty).WithConversion<TradeConfirmationIsDirtyToSecondaryButtonTextConverter>();

            set.Bind(_viewPositionsButton).To(vm => vm.ViewTransactionResultsCommand);
            set.Bind(_viewPositionsButton).For(p => p.Enabled).To(vm => vm.CanExecuteUpdate);
            set.Bind(_viewPositionsButton).For(p => p.Text).To(vm => vm.IsDirty).WithConversion<TradeConfirmationIsDirtyToPrimaryButtonTextConverter>();

            //Top info container
            set.Bind(_marginLabel).To(vm => vm.TransactionSummaryPO.MarginTitle);

            // The inverted converter makes the two containers mutually exclusive: with
            // IsInCompactMode true the market-aware container shows and the plain one hides, and
            // the reverse when false.
            set.Bind(_viewTradeOrderTopInfoContainer).For("AnimatedVisibility").To(vm => vm.TransactionSummaryPO.IsInCompactMode).WithConversion<InvertedBoolConverter>();
            set.Bind(_viewTradeOrderTopInfoWithMarketContainer).For("AnimatedVisibility").To(vm => vm.TransactionSummaryPO.IsInCompactMode);

            set.Bind(_tradeSummarySegmentsContainer).For(v => v.Visibility).To(vm => vm.TransactionSummaryPO.IsTransactionDetailsVisible).WithConversion<MvxVisibilityValueConverter>();

            // Setting DataContext makes bindings declared inside these frame controls resolve
            // against TransactionSummaryPO instead of the fragment's ViewModel.
            _viewTradeOrderTopInfoWithMarketContainer.DataContext = ViewModel.TransactionSummaryPO;
            _viewTradeOrderTopInfoContainer.DataContext = ViewModel.TransactionSummaryPO;
            _tradeOrderInfoContainer.DataContext = ViewModel.TransactionSummaryPO;
            _tradeSummarySegmentsContainer.DataContext = ViewModel.TransactionSummaryPO;
            TradeOrderSummaryLabelsContainer.DataContext = ViewModel.TransactionSummaryPO;

            // IsKnockout is read once while binding, so the title binding style is fixed for this
            // view and does not switch if the flag changes later.
            if (ViewModel.TransactionSummaryPO.IsKnockout)
            {
                SetBindingForKnockoutMarkets(set);
                return;
            }

            SetBindingForRegularMarkets(set);
        }

        /// <summary>
        /// Knockout titles use the styled FormattedTitle, converted with DirectionStateManager and
        /// StyledTextIndex 1; both bindings are OneTime, so the title is not refreshed afterwards.
        /// </summary>
        private void SetBindingForKnockoutMarkets(MvxFluentBindingDescriptionSet<IMvxFragmentView<TradeConfirmationViewModel>, TradeConfirmationViewModel> set)
        {
            set.Bind(_marketNameTextView)
                .For(p => p.FormattedText)
                .To(vm => vm.TransactionSummaryPO.FormattedTitle)
                .WithConversion<FormattedTextConverter>(new SingleValueParameter
                {
                    StateManagerType = typeof(DirectionStateManager),
                    StyledTextIndex = 1
                }).OneTime();

            set.Bind(_toolbarTitleTextView)
                .For(p => p.FormattedText)
                .To(vm => vm.TransactionSummaryPO.FormattedTitle)
                .WithConversion<FormattedTextConverter>(new SingleValueParameter
                {
                    StateManagerType = typeof(DirectionStateManager),
                    StyledTextIndex = 1
                }).OneTime();
        }

        /// <summary>
        /// Regular markets show the plain MarketName with the default binding mode, so name changes
        /// keep flowing to both text views.
        /// </summary>
        private void SetBindingForRegularMarkets(MvxFluentBindingDescriptionSet<IMvxFragmentView<TradeConfirmationViewModel>, TradeConfirmationViewModel> set)
        {
            set.Bind(_marketNameTextView).For(p => p.BindText()).To(vm => vm.TransactionSummaryPO.MarketName);
            set.Bind(_toolbarTitleTextView).For(p => p.BindText()).To(vm => vm.TransactionSummaryPO.MarketName);
        }

        #endregion Setup after OnCreateView / Bind stage

        #region Control lifecycle override

        /// <summary>
        /// Layout and view ids the base class uses to inflate the screen, place the chart beneath
        /// the summary segments container and animate the constraint layout.
        /// </summary>
        protected override int FragmentId => Resource.Layout.fragment_trade_confirmation_expanded;
        protected override int FragmentContentViewId => Resource.Layout.fragment_trade_confirmation_expanded_content;
        protected override int FragmentContentViewContainerId => Resource.Id.ContainerLayout;
        protected override bool IsBottomBarVisible => false;
        protected override int ViewToPutChartUnderResourceId => Resource.Id.TradeOrderSummarySegmentsContainer;
        protected override int MainButtonResourceId => Resource.Id.DoneButton;
        protected override int ConstraintLayoutForAnimationResourceId => Resource.Id.FragmentTradeConfirmationConstraintLayout;

        /// <summary>
        /// Yields every base control first and then the chart button and both action buttons;
        /// ChartFloatingButton here is the member not declared in this class, not the
        /// _chartFloatingButton field.
        /// </summary>
        protected override IEnumerable<View> KeyboardStateVolatileControls
        {
            get
            {
                foreach (var control in base.KeyboardStateVolatileControls)
                {
                    yield return control;
                }

                yield return ChartFloatingButton;
                yield return _viewPositionsButton;
                yield return _doneButton;
            }
        }

        /// <summary>
        /// The null-conditional call covers the case where the view is destroyed before BeforeBind
        /// created the adapter.
        /// </summary>
        public override void OnDestroyView()
        {
            base.OnDestroyView();
            _adapter?.ClearItemsSource();
        }

        protected override void AttachEvents()
        {
            base.AttachEvents();

            // This handler is removed again in DetachEvents, so repeated attach cycles do not
            // stack subscriptions.
            _immediateCloseButton.Click += ImmediateCloseButtonOnClick;

            if (_transactionDetailsOrchestrator == null)
            {
                // IsNfaUser is passed once at creation; because the instance is reused, later
                // changes to that flag do not reach the orchestrator.
                _transactionDetailsOrchestrator = new TransactionDetailsOrchestrator(ViewModel, Context, this, ViewModel.IsNfaUser);
            }

            _transactionDetailsOrchestrator.AttachEvents();
            // The listener registered here on FragmentView's ViewTreeObserver is the same object
            // that DetachEvents removes.
            FragmentView.ViewTreeObserver.AddOnGlobalLayoutListener(_transactionDetailsOrchestrator.GlobalLayoutListener);
        }

        protected override void DetachEvents()
        {
            base.DetachEvents();
            _immediateCloseButton.Click -= ImmediateCloseButtonOnClick;

            // Without an orchestrator there is no listener to remove; the click unsubscription
            // above has already run and is harmless even if it was never added.
            if (_transactionDetailsOrchestrator == null)
            {
                return;
            }

            _transactionDetailsOrchestrator.DetachEvents();
            FragmentView.ViewTreeObserver.RemoveOnGlobalLayoutListener(_transactionDetailsOrchestrator.GlobalLayoutListener);
        }

        private void ImmediateCloseButtonOnClick(object sender, System.EventArgs e)
        {
            // Forwards the tap on the close icon to the ViewModel's immediate close command.
            ViewModel.CloseImmediatelyCommand.Execute();
        }

        #endregion Control lifecycle override

        #region From ITradeOrderDetailsControlsHolder

        /// <summary>
        /// These accessors call FindViewById on every use instead of caching the result.
        /// </summary>
        public MvxFrameControl TradeOrderSummaryLabelsContainer => FindViewById<MvxFrameControl>(Resource.Id.TradeOrderSummaryLabelsContainer);

        public CiTextView StopLossTakeProfitLabel => FindViewById<CiTextView>(Resource.Id.StopLossTakeProfitLabel);

        #endregion From ITradeOrderDetailsControlsHolder

        #region From UIController

        /// <summary>
        /// View ids exposed so other code can locate the order info list, the top info container
        /// and the segments container.
        /// </summary>
        public int AccordionsContainerId => Resource.Id.OrderInfoByEntityRecyclerView;
        public int TopOrderTradeInfoContainerId => Resource.Id.TradeOrderInfoContainer;
        public int TradeOrderSummarySegmentsContainerId => Resource.Id.TradeOrderSummarySegmentsContainer;

        protected override void InitializeViewFields()
        {
            // Base must be call before we initialize fields obtained from fragments as resulting views
            base.InitializeViewFields();

            _doneButton = FindViewById<CiButton>(Resource.Id.DoneButton);
            _viewPositionsButton = FindViewById<CiButton>(Resource.Id.ViewPositions);
            // The chart button is looked up on FragmentView directly, unlike the other controls.
            _chartFloatingButton = FragmentView.FindViewById<CiButton>(Resource.Id.ChartFloatingButton);
            _netQuantityLabel = FindViewById<CiTextView>(Resource.Id.NetQuantityLabel);

            _immediateCloseButton = FindViewById<ImageButton>(Resource.Id.ImmediateCloseButton);
            _fragmentTradeConfirmationConstraintLayout = FindViewById<ConstraintLayout>(Resource.Id.FragmentTradeConfirmationConstraintLayout);
            _spaceAboveNetQuantityLabel = FindViewById<Space>(Resource.Id.SpaceAboveNetQuantityLabel);

            _tradeOrderInfoContainer = FindViewById<MvxFrameControl>(Resource.Id.TradeOrderInfoContainer);
            _tradeSummarySegmentsContainer = FindViewById<MvxFrameControl>(Resource.Id.TradeOrderSummarySegmentsContainer);

            // The frame controls get their DataContext before their children are searched below.
            SetContextForFrameControls();

            _toolbarTitleTextView = _tradeOrderInfoContainer.FindViewById<CiTextView>(Resource.Id.ToolbarTitleTextView);
            _marginLabel = FindViewById<CiTextView>(Resource.Id.MarginLabel);
            // The market name view is searched only inside the summary labels container, so it
            // must be a descendant of that container.
            _marketNameTextView = TradeOrderSummaryLabelsContainer.FindViewById<CiTextView>(Resource.Id.MarketNameTextView);
            _recyclerView = FindViewById<CiRecyclerView>(Resource.Id.OrderInfoByEntityRecyclerView);
        }

        protected override void OnContentLayoutInflated()
        {
            base.OnContentLayoutInflated();

            // Only SeparatorView1 is colored here, once the content layout has been inflated.
            SetSeparatorBackgroundColor(Resource.Id.SeparatorView1);
        }

        private void SetSeparatorBackgroundColor(int id)
        {
            // The separator is searched inside the summary segments container and colored through
            // an extension that takes a theme key string.
            _tradeSummarySegmentsContainer.FindViewById<View>(id).SetBackgroundColor("separatorColor");
        }

        private void SetContextForFrameControls()
        {
            _tradeOrderInfoContainer.DataContext = ViewModel.TransactionSummaryPO;
            _tradeSummarySegmentsContainer.DataContext = ViewModel.TransactionSummaryPO;
            TradeOrderSummaryLabelsContainer.DataContext = ViewModel.TransactionSummaryPO;
        }

        /// <summary>
        /// Finds the two top info containers that Bind toggles with AnimatedVisibility.
        /// </summary>
        private void SetupAfterInflating()
        {
            _viewTradeOrderTopInfoContainer = FindViewById<MvxFrameControl>(Resource.Id.ViewTradeOrderTopInfoContainer);
            _viewTradeOrderTopInfoWithMarketContainer = FindViewById<MvxFrameControl>(Resource.Id.ViewTradeOrderTopInfoWithMarketContainer);
        }
        #endregion From UIController
    }
}
