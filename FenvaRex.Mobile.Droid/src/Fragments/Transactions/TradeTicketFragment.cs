/*
 * Builds the trade ticket screen, which shows either a trade child fragment or an order child
 * fragment depending on the selected segment and binds everything around it to
 * TradeTicketViewModel through MvvmCross fluent bindings. BeforeBind places the child for the view
 * model's starting segment before Bind connects the segment control, simulation bar, knockout
 * inputs, quote buttons and error banners. After that, segment changes come back through the
 * CurrentSegment setter and replace the child. Simulation visibility sets the bottom padding, the
 * chart floating button's margin and a constraint-based fade, and a global-layout callback hides
 * the bottom buttons while the keyboard is up. Spotlight starts when the view models report
 * initialized or when a flip finishes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using static FenvaRex.Mobile.Core.Utilities.ObservableSubscriptionHelper;
using Android.OS;
using Android.Runtime;
using Android.Transitions;
using Android.Views;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.Fragment.App;
using FenvaRex.Mobile.Core.Constants;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Enums.Spotlight;
using FenvaRex.Mobile.Core.Enums.Trade;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Messenger.Messages.Trade;
using FenvaRex.Mobile.Core.Messenger.Observers.Base;
using FenvaRex.Mobile.Core.Models.FormattedText;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Spotlight;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Spotlight.Orchestrators.Abstractions;
using FenvaRex.Mobile.Core.StateManagers;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.Core.ViewModels.Charts;
using FenvaRex.Mobile.Droid.Attributes.Presentation;
using FenvaRex.Mobile.Droid.Controls.Transactions;
using FenvaRex.Mobile.Droid.Converters.Common;
using FenvaRex.Mobile.Droid.Converters.Quotes;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.Extensions.FragmentManagerExtensions;
using FenvaRex.Mobile.Droid.Extensions.MenuExtensions;
using FenvaRex.Mobile.Droid.Extensions.SpotlightPOHolderExtensions;
using FenvaRex.Mobile.Droid.Fragments.Charts;
using FenvaRex.Mobile.Droid.Fragments.Interfaces;
using FenvaRex.Mobile.Droid.Fragments.Transactions.Orders;
using FenvaRex.Mobile.Droid.Fragments.Transactions.Trades;
using FenvaRex.Mobile.Droid.Messenger.Observers.Transactions;
using FenvaRex.Mobile.Droid.Orchestrators;
using FenvaRex.Mobile.Droid.Services.Extensions;
using FenvaRex.Mobile.Droid.Spotlight;
using FenvaRex.Mobile.Droid.Utilities;
using FenvaRex.Mobile.Droid.UILibrary;
using FenvaRex.Mobile.Droid.UILibrary.TextInputs;
using MvvmCross.Base;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Plugin.Visibility;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.Platforms.Android.Views.Fragments;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;


namespace FenvaRex.Mobile.Droid.Fragments.Transactions
{
    /// <summary>
    /// Presented as a detail screen in the bottom-bar container, sliding from the left on enter,
    /// exit and pop, and added to the back stack.
    /// </summary>
    [CiDetailPresentation(typeof(ShellViewModel),
        Resource.Id.frame_container_with_bottom_bar,
        animationEnter: Resource.Animation.anim_slide_in_left,
        animationExit: Resource.Animation.anim_slide_to_left,
        animationPopEnter: Resource.Animation.anim_slide_in_left,
        animationPopExit: Resource.Animation.anim_slide_to_left,
        AddToBackStack = true)]
    [Register("fenvarex.mobile.droid.fragments.TradeTicketFragment")]
    public class TradeTicketFragment : MarketSimpleChartFragmentBase<TradeTicketViewModel>, 
        IHandleBackButtonPressed, View.IOnLongClickListener
    {
        /// <summary>
        /// Backing field for AreViewModelsInitialized; only its false-to-true change triggers the
        /// spotlight.
        /// </summary>
        private bool _areViewModelsInitialized;
        /// <summary>
        /// True between OnStop and OnStart; while set, DisplayChosenSegment builds its replace
        /// transaction but does not commit it.
        /// </summary>
        private bool _isFragmentStopped = false;
        /// <summary>
        /// Tags the More-button binding so CreateMoreButtonBinding can clear the previous one
        /// before rebinding each time the options menu is rebuilt.
        /// </summary>
        private const string MoreButtonClearBindingKey = "MoreButtonClear";
        /// <summary>
        /// Seeded directly in BeforeBind, bypassing the setter's equality check and keyboard
        /// hiding.
        /// </summary>
        private TransactionGeneralType _currentSegment;
        /// <summary>
        /// Created lazily in AttachEvents, only for knockout markets, and kept so later
        /// attach/detach cycles reuse the same instance.
        /// </summary>
        private TradeViewKnockoutOrchestrator _tradeViewKnockoutOrchestrator;
        private bool _isKnockoutSelectionVisible;
        /// <summary>
        /// Nullable so the getter reads false until the binding first assigns a value.
        /// </summary>
        private bool? _isSimulationVisible;
        /// <summary>
        /// One Fade instance is reused by every AnimateSimulation call; its duration is reset on
        /// each call.
        /// </summary>
        private readonly Transition _transitionForMarginSimulation = new Fade();
        /// <summary>
        /// Set after base disposal so late global-layout callbacks can return early instead of
        /// touching released views.
        /// </summary>
        private bool _isDisposed;
        /// <summary>
        /// Child fragment last placed in trade_order_fragment_container; OnDestroyView detaches its
        /// view model and removes it.
        /// </summary>
        private MvxFragment _displayedFragment;
        /// <summary>
        /// Looks the view up on every access; it is the same view that InitializeViewFields stores
        /// in _tradeOrderSegmentedControl.
        /// </summary>
        public View TradeOrderSegmentedControl => this.FindViewById<View>(Resource.Id.frame_container_order);
        private ConstraintLayout _buttonsContainer;
        private View _quoteUIBlockerView;
        private CiButton _cancelButton;
        private CiButton _tryAgainButton;
        private CiButton _cancelQuoteRequestButton;
        private CiButton _cancelQuoteButton;
        private CiButton _acceptQuoteButton;
        private CiButton _placeTradeButton;
        private CiDecimalTextInput _knockoutLevelView;
        private Group _transactionErrorMainContainerVisibilityGroup;
        private Group _transactionErrorButtonsVisibilityGroup;
        private CiBanner _quoteBanner;
        private CiBanner _tradeFailedBanner;
        private CiMarketDirectionSegmentedControlView _knockoutDirectionView;
        private CiMarketDirectionSegmentedControlView _directionSelectionTradeTicket;
        private CiSegmentedControlView _tradeOrderSegmentedControl;
        private ConstraintLayout _tradeScrollableContentLayout;
        private SimulationBar _simulationBar;

        /// <summary>
        /// Public resource ids for views of this screen; InitializeViewFields uses the direction
        /// and knockout-level ids to find its own fields.
        /// </summary>
        public int TopOrderTradeInfoContainerId => Resource.Id.container_top_order_trade_info;
        public int DirectionSelectionTradeTicketId => Resource.Id.directionSelectionTradeTicket;
        public int KnockoutLevelViewId => Resource.Id.vKnockoutLevel;

        /// <summary>
        /// Writes to fields assigned in InitializeViewFields, so those must already be set. The
        /// knockout title is set even when the knockout inputs are hidden. The place-trade button
        /// is left out because its text comes from a binding.
        /// </summary>
        protected override void SetupTexts()
        {
            base.SetupTexts();

            var localizationProvider = ViewModel!.LocalizationProvider;

            _knockoutLevelView.Title = localizationProvider["KnockoutLevel"];
            _cancelButton.Text = localizationProvider["Cancel"];
            _tryAgainButton.Text = localizationProvider["TryAgain"];
            _cancelQuoteRequestButton.Text = localizationProvider["CancelRequest"];
            _cancelQuoteButton.Text = localizationProvider["Cancel"];
            _acceptQuoteButton.Text = localizationProvider["AcceptQuote"];
        }

        /// <summary>
        /// The buttons container and the chart container share the simulation background color, so
        /// the area behind the simulation bar reads as one block.
        /// </summary>
        protected override void SetupColors()
        {
            base.SetupColors();

            var themeRepository = ViewModel!.ThemeRepository;
            _tradeScrollableContentLayout!.SetBackgroundColor(themeRepository["backgroundColor"].ToAndroidColor());
            _buttonsContainer!.SetBackgroundColor(themeRepository["tradeTicketSimulationBackgroundColor"].ToAndroidColor());
            ChartContainer.SetBackgroundColor(themeRepository["tradeTicketSimulationBackgroundColor"].ToAndroidColor());
        }

        /// <summary>
        /// Two-way bound to the view model and, through it, to the segmented control. When the user
        /// picks a segment, the view model updates and this setter swaps the child.
        /// </summary>
        public TransactionGeneralType CurrentSegment
        {
            get => _currentSegment;
            set
            {
                // Binding echoes of the same value stop here, so the child fragment is not
                // replaced again.
                if (_currentSegment == value)
                {
                    return;
                }

                // Hides the keyboard before the swap, so an input in the outgoing child does not
                // leave it open.
                this.Context!.HideSoftKeyboard();
                _currentSegment = value;

                DisplayFragmentForSegment(value);
            }
        }

        /// <summary>
        /// Steps run in order: padding first, then the bar's visibility, then a posted margin
        /// update, then the constraint animation.
        /// </summary>
        public bool IsSimulationVisible
        {
            get => _isSimulationVisible ?? false;
            set
            {
                _isSimulationVisible = value;
                UpdateHeightOfSpaceAboveBottomButtons();

                _simulationBar!.Visibility = IsSimulationVisible.ToViewState(gone: false);

                // Posting defers the margin update until after the pending layout pass, so
                // MeasuredHeight reflects the new padding and bar visibility.
                FragmentView!.Post(UpdateChartFloatingButtonMargins);
                AnimateSimulation();
            }
        }

        /// <summary>
        /// One-way from the view model; KeyboardStateVolatileControls reads it to decide whether to
        /// include the chart button.
        /// </summary>
        public bool ChartHookVisible { get; set; }
        
        public bool AreViewModelsInitialized
        {
            get => _areViewModelsInitialized;
            set
            {
                // Repeated assignments are ignored, so ShowSpotlight runs once per false-to-true
                // change and never on a change to false.
                if (_areViewModelsInitialized == value)
                {
                    return;
                }

                _areViewModelsInitialized = value;

                if (value)
                {
                    ShowSpotlight();
                }
            }
        }

        /// <summary>
        /// The setter refreshes the view visibility even when the value does not change.
        /// </summary>
        public bool IsKnockoutSelectionVisible
        {
            get => _isKnockoutSelectionVisible;
            set
            {
                _isKnockoutSelectionVisible = value;
                UpdateKnockoutSelectionVisibility();
            }
        }

        /// <summary>
        /// Assigns the field and shows the child directly. If the view model's segment equalled the
        /// field's default, the CurrentSegment setter would return early and no child would be
        /// placed.
        /// </summary>
        protected override void BeforeBind()
        {
            base.BeforeBind();

            _currentSegment = ViewModel!.CurrentSegment;
            DisplayFragmentForSegment(_currentSegment);
        }

        protected override void Bind(
            MvxFluentBindingDescriptionSet<IMvxFragmentView<TradeTicketViewModel>, TradeTicketViewModel> set)
        {
            base.Bind(set);

            // Simulation visibility, chart hook and the simulation bar's data context flow only
            // from the view model to the view.
            set.Bind(this)
                .For(p => p.IsSimulationVisible)
                .To(vm => vm.SimulationVisible)
                .OneWay();

            set.Bind(this)
                .For(p => p.ChartHookVisible)
                .To(vm => vm.ChartHookVisible)
                .OneWay();

            // The simulation bar always shows whichever inner view model (trade or order) is
            // current.
            set.Bind(_simulationBar!)
                .For(p => p.DataContext)
                .To(vm => vm.CurrentInnerViewModel)
                .OneWay();

            set.Bind(this)
                .For(p => p.ChartVisible)
                .To(vm => vm.ChartVisible);

            // This fragment and the segmented control are both bound to the same view model
            // property, which keeps them in sync.
            set.Bind(this)
                .For(p => p.CurrentSegment)
                .To(vm => vm.CurrentSegment);

            set.Bind(_tradeOrderSegmentedControl!)
                .For(p => p.SegmentsSource)
                .To(vm => vm.TransactionGeneralTypeEnum);

            set.Bind(_tradeOrderSegmentedControl!)
                .For(p => p.CurrentSegment)
                .To(vm => vm.CurrentSegment);

            // Inverted: when IsSwitcherHidden is true, the trade/order control is hidden.
            set.Bind(_tradeOrderSegmentedControl!)
                .For(p => p.Visibility)
                .To(vm => vm.IsSwitcherHidden)
                .WithConversion<MvxInvertedVisibilityValueConverter>();

            // The knockout branch is chosen once, at bind time, by whether a knockout view model
            // exists. The bindings are not rebuilt if that changes later.
            if (ViewModel!.KnockoutTradeTicketViewModel != null)
            {
                IsKnockoutSelectionVisible = true;

                set.Bind(_knockoutLevelView)
                    .For(p => p.MaxDecimalPlaces)
                    .To(vm => vm.KnockoutTradeTicketViewModel.KnockoutLevelMaxDecimalPlaces);

                set.Bind(_knockoutLevelView)
                    .For(p => p.Error)
                    .To(vm => vm.KnockoutTradeTicketViewModel.SelectedKnockoutLevelError);

                set.Bind(_knockoutLevelView)
                    .For(v => v.ClickCommand)
                    .To(vm => vm.KnockoutTradeTicketViewModel.SelectKnockoutLevelCommand);

                // The knockout input shows the selected level's formatted value; taps run
                // SelectKnockoutLevelCommand.
                set.Bind(_knockoutLevelView)
                    .For(p => p.DecimalValue)
                    .To(vm => vm.KnockoutTradeTicketViewModel.SelectedKnockoutLevel.FormattedValue.Value);

                set.Bind(_knockoutDirectionView)
                    .For(p => p.DataContext)
                    .To(vm => vm.KnockoutTradeTicketViewModel.KnockoutUpDownMarketSelectionPO);

                // For knockout markets the main direction selector carries the open/close price
                // selection instead of the plain market direction.
                set.Bind(_directionSelectionTradeTicket)
                    .For(p => p.DataContext)
                    .To(vm => vm.KnockoutTradeTicketViewModel.KnockoutOpenClosePriceSelectionPO);
            }
            else
            {
                // Without a knockout view model, the knockout inputs are hidden and the selector
                // binds to the market direction.
                IsKnockoutSelectionVisible = false;

                set.Bind(_directionSelectionTradeTicket)
                    .For(p => p.DataContext)
                    .To(vm => vm.MarketDirectionSelection);
            }

            set.Bind(ChartFloatingButton)
                .To(vm => vm.ChangeChartVisibility);

            set.Bind(this)
                .For(p => p.AreViewModelsInitialized)
                .To(vm => vm.AreViewModelsInitialized)
                .OneWay();

            // The error buttons group follows whether TradeError is set, through the
            // null-to-visibility converter.
            set.Bind(_transactionErrorButtonsVisibilityGroup)
                .For(v => v.Visibility)
                .To(vm => vm.TradeError)
                .WithConversion<ObjectIsNullToVisibilityConverter>();

            set.Bind(_transactionErrorMainContainerVisibilityGroup)
                .For(v => v.Visibility)
                .To(vm => vm.HasTransactionFailed)
                .WithConversion<MvxVisibilityValueConverter>();

            // While a quote is in progress, the blocker view is shown over the content; the quote
            // banner uses the same flag further down.
            set.Bind(_quoteUIBlockerView)
                .For(v => v.Visibility)
                .To(vm => vm.TradeQuoteInProgress)
                .WithConversion<MvxVisibilityValueConverter>();

            set.Bind(_placeTradeButton)
                .For(p => p.Visibility)
                .To(vm => vm.PlaceTradeVisible)
                .WithConversion<MvxVisibilityValueConverter>();

            // Enabled state comes from TransactionPossibilityState with CandidateForPossibility as
            // the converter parameter. Taps while disabled run ShowNIGOMessageIfNeededCommand.
            set.Bind(_placeTradeButton)
                .For(v => v.Enabled)
                .To(vm => vm.TransactionPossibilityState)
                .WithConversion<Core.Converters.Transactions.TransactionPossibilityStateToBoolConverter>(TransactionPossibilityState.CandidateForPossibility);

            set.Bind(_placeTradeButton)
                .For(v => v.DisabledClickCommand)
                .To(vm => vm.ShowNIGOMessageIfNeededCommand);

            set.Bind(_placeTradeButton)
                .For(v => v.Text)
                .To(vm => vm.TransactionType)
                .WithConversion<Core.Converters.Trade.TransactionTypeToButtonStringConverter>();

            // Button style follows the direction. The market's IsKnockout value is passed as the
            // converter parameter and read only once, at bind time.
            set.Bind(_placeTradeButton)
                .For(v => v.ButtonStyle)
                .To(vm => vm.Direction)
                .WithConversion<Core.Converters.Trade.DirectionToButtonStyleConverter>(ViewModel!.Market.IsKnockout);

            // Binds through the string-named "ClickWithoutRefresh" target rather than the default
            // click.
            set.Bind(_placeTradeButton).For("ClickWithoutRefresh").To(vm => vm.PlaceTransactionCommand);
            set.Bind(_cancelButton).To(vm => vm.CloseCommand);
            set.Bind(_tryAgainButton).To(vm => vm.TryAgainCommand);
            set.Bind(_cancelQuoteRequestButton).To(vm => vm.CancelQuoteCommand);

            // Quote buttons are keyed off the quote status: cancel-request shows for Requested,
            // while cancel and accept both show for Success.
            set.Bind(_cancelQuoteRequestButton)
                .For(v => v.Visibility)
                .To(vm => vm.TradeViewModel.QuoteCurrentStatus)
                .WithConversion<QuoteStatusToVisibilityConverter>(Domain.Enums.QuoteStatus.Requested);

            set.Bind(_cancelQuoteButton).To(vm => vm.CancelQuoteCommand);

            set.Bind(_cancelQuoteButton)
                .For(v => v.Visibility)
                .To(vm => vm.TradeViewModel.QuoteCurrentStatus)
                .WithConversion<QuoteStatusToVisibilityConverter>(Domain.Enums.QuoteStatus.Success);

            // Accepting a quote runs the same PlaceTransactionCommand as the place-trade button.
            set.Bind(_acceptQuoteButton).To(vm => vm.PlaceTransactionCommand);

            set.Bind(_acceptQuoteButton)
                .For(v => v.Visibility)
                .To(vm => vm.TradeViewModel.QuoteCurrentStatus)
                .WithConversion<QuoteStatusToVisibilityConverter>(Domain.Enums.QuoteStatus.Success);

            set.Bind(_quoteBanner)
                .For(p => p.Title)
                .To(vm => vm.TradeViewModel.QuoteCurrentStatus)
                .WithConversion<Core.Converters.Quotes.QuoteStatusToStringConverter>();

            set.Bind(_quoteBanner)
                .For(p => p.SideNote)
                .To(vm => vm.TradeViewModel.QuoteExpirationTime);

            set.Bind(_quoteBanner)
                .For(p => p.IconName)
                .To(vm => vm.TradeViewModel.QuoteCurrentStatus)
                .WithConversion<Core.Converters.Quotes.QuoteStatusToIconNameConverter>();

            set.Bind(_quoteBanner)
                .For(v => v.Visibility)
                .To(vm => vm.TradeQuoteInProgress)
                .WithConversion<MvxVisibilityValueConverter>();

            // Title and message of the failure banner are both derived from the same TradeError
            // object.
            set.Bind(_tradeFailedBanner)
                .For(p => p.Title)
                .To(vm => vm.TradeError)
                .WithConversion<Core.Converters.Trade.TradeErrorToTitleConverter>();

            set.Bind(_tradeFailedBanner)
                .For(p => p.Message)
                .To(vm => vm.TradeError)
                .WithConversion<Core.Converters.Trade.TradeErrorToMessageConverter>();

            BindTransactionErrorInvertedVisibilityGroup(set);
        }

        /// <summary>
        /// Knockout markets get their own formatted-title binding, with the direction part styled
        /// visible. Other markets use the base title binding, and the local set is then applied
        /// with nothing added.
        /// </summary>
        protected override void BindTitle()
        {
            var set = this.CreateBindingSet<TradeTicketFragment, TradeTicketViewModel>();

            if (ViewModel!.Market.IsKnockout)
            {
                set.Bind(ToolbarTitleTextView)
                    .For(p => p.FormattedText)
                    .To(vm => vm.KnockoutTradeTicketViewModel.TitleFormatted)
                    .WithConversion<FormattedTextConverter>(new SingleValueParameter
                    {
                        StateManagerType = typeof(DirectionStateManager),
                        StyledTextIndex = (int)DirectionState.Visible
                    })
                    .OneWay();
            }
            else
            {
                base.BindTitle();
            }

            set.Apply();
        }

        /// <summary>
        /// Despite the name, this binds the chart container and the chart floating button
        /// visibility to ChartHookVisible.
        /// </summary>
        private void BindTransactionErrorInvertedVisibilityGroup(MvxFluentBindingDescriptionSet<IMvxFragmentView<TradeTicketViewModel>, TradeTicketViewModel> set)
        {
            set.Bind(ChartContainer)
                .For(v => v.Visibility)
                .To(vm => vm.ChartHookVisible)
                .WithConversion<MvxVisibilityValueConverter>();

            set.Bind(ChartFloatingButton)
                .For(v => v.Visibility)
                .To(vm => vm.ChartHookVisible)
                .WithConversion<MvxVisibilityValueConverter>();
        }

        /// <summary>
        /// Layout settings read by the base class. They name the outer layout, the content layout
        /// inserted into the bottom-bar container, and the constraint layout that AnimateSimulation
        /// modifies.
        /// </summary>
        protected override int FragmentId => Resource.Layout.layout_trade_ticket_fragment;
        protected override int FragmentContentViewId => Resource.Layout.layout_trade_order_trade_content_container;
        protected override int FragmentContentViewContainerId => Resource.Id.frame_container_with_bottom_bar;
        protected override bool IsBottomBarVisible => false;
        protected override int ConstraintLayoutForAnimationResourceId => Resource.Id.transaction_layout;
        /// <summary>
        /// The chart sits under the simulation background view, which AnimateSimulation re-anchors.
        /// </summary>
        protected override int ViewToPutChartUnderResourceId => Resource.Id.trade_simulation_background_view;
        protected override bool HasDynamicMenu => true;
        protected override bool ShouldDelayOnInflated => true;

        /// <summary>
        /// Extends the base list with the chart button when the chart hook is visible. It also adds
        /// the simulation bar whenever simulation is off or the bar is Gone.
        /// </summary>
        protected override IEnumerable<View> KeyboardStateVolatileControls
        {
            get
            {
                foreach (var c in base.KeyboardStateVolatileControls)
                {
                    yield return c;
                }

                if (ChartHookVisible)
                {
                    yield return ChartFloatingButton;
                }

                if (!IsSimulationVisible || _simulationBar!.Visibility == ViewStates.Gone)
                {
                    yield return _simulationBar;
                }
            }
        }

        /// <summary>
        /// Read from the view model on each access: the bottom place-trade button id when
        /// PlaceTradeVisible is true, otherwise the main trade button id.
        /// </summary>
        protected override int MainButtonResourceId =>
            ViewModel!.PlaceTradeVisible ? Resource.Id.fragment_button_bottom : Resource.Id.fragment_trade_main_button;

        /// <summary>
        /// Locks the screen to portrait and enables the options menu, so Android calls
        /// OnCreateOptionsMenu. Returns FragmentView rather than the base call's result.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            AllowOnlyPortraitMode();
            HasOptionsMenu = true;

            return FragmentView;
        }

        protected override void OnContentLayoutInflated()
        {
            base.OnContentLayoutInflated();

            // With no segments in the trade/order control, the direction selector's top margin is
            // set to 0 so no gap is left above it. SegmentsSource must be non-null here for Any()
            // to work.
            if (!_tradeOrderSegmentedControl!.SegmentsSource.Any())
            {
                ((ConstraintLayout.LayoutParams)_directionSelectionTradeTicket!.LayoutParameters!).TopMargin = 0;
                _directionSelectionTradeTicket.RequestLayout();
            }
        }

        public override void OnStop()
        {
            base.OnStop();
            _isFragmentStopped = true;
        }

        public override void OnStart()
        {
            base.OnStart();
            _isFragmentStopped = false;
        }

        /// <summary>
        /// Clears the child's view model and removes the child through the activity's manager
        /// before base teardown. The child is added through that manager, and
        /// CommitAllowingStateLoss lets removal proceed after state is saved.
        /// </summary>
        public override void OnDestroyView()
        {
            if (_displayedFragment != null)
            {
                _displayedFragment.ViewModel = null;
                Activity!
                    .SupportFragmentManager
                    .BeginTransaction()
                    .Remove(_displayedFragment)
                    .CommitAllowingStateLoss();

                _displayedFragment = null;
            }

            base.OnDestroyView();
        }

        /// <summary>
        /// The menu is rebuilt from NavigationBarActions on every call, so the More-button enabled
        /// binding is recreated against the new menu item.
        /// </summary>
        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            Menu = menu.CreateMenu(Context!, ViewModel!.ThemeRepository, ViewModel!.NavigationBarActions);

            CreateMoreButtonBinding();
        }

        /// <summary>
        /// Routes the tap to the matching navigation action, then still returns the base result.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            item.HandleClick(ViewModel!.NavigationBarActions);
            
            return base.OnOptionsItemSelected(item);
        }
        
        /// <summary>
        /// Spotlight is limited to the Trade segment and to a trade ticket whose spotlight has not
        /// yet been shown.
        /// </summary>
        public override bool CanShowSpotlight()
        {
            return base.CanShowSpotlight()
                   && CurrentSegment == TransactionGeneralType.Trade
                   && !SpotlightInteractor.HasBeenShown(SpotlightScreen.TradeTicket);
        }

        /// <summary>
        /// Waits 500 ms and then checks CanShowSpotlight, returning null when it fails. The
        /// IsVisible delegate lets the interactor recheck visibility itself.
        /// </summary>
        public override async Task<SpotlightOrchestratorBase> ShowSpotlightIfNeeded(View root)
        {
            await Task.Delay(500);

            if (!CanShowSpotlight())
            {
                return null;
            }

            var views = new List<View>();
            await AddTradeTicketViewsToSpotlight(root, views);

            return SpotlightDroidInteractor
                .ShowSpotlightIfNeeded(
                    SpotlightScreen.TradeTicket, 
                    () => IsVisible,
                    views.ToArray());
        }

        /// <summary>
        /// Collects spotlight targets in order: the More menu item, the chart button, then any
        /// views supplied by the displayed child fragment.
        /// </summary>
        private async Task AddTradeTicketViewsToSpotlight(View root, List<View> views)
        {
            if (CanShowSpotlightOnMoreButton())
            {
                var ticketMenuActionView = root
                    .FindViewById(NavigationActionItemType.More.ToKnownResourceId())
                    .ToCiBogusView(SpotlightPOs.TradeTicket.ActionMenu);
                
                // ToCiBogusView can yield null, so the More item is added only when a view came
                // back; the chart button is added without that check.
                if (ticketMenuActionView != null)
                {
                    views.Add(ticketMenuActionView);
                }
            }

            if (CanShowSpotlightOnChartButton())
            {
                var miniChartView = root
                    .FindViewById<CiButton>(Resource.Id.CiFloatingButton_chartVisibility)
                    .SetSpotlightPayload(SpotlightPOs.TradeTicket.MiniChart);
                
                views.Add(miniChartView);
            }

            // Only children implementing IShowSpotlightFragment contribute views, and an empty
            // result adds nothing.
            if (_displayedFragment is IShowSpotlightFragment mvxFragment)
            {
                var childViews = await mvxFragment.GetViewsForSpotlight();
                if (childViews.HasElements())
                {
                    views.AddRange(childViews);
                }
            }
        }

        private bool CanShowSpotlightOnMoreButton()
        {
            // The More-button step is skipped when IsNfaUserInTradeSegment is true.
            return !ViewModel.IsNfaUserInTradeSegment;
        }

        private bool CanShowSpotlightOnChartButton()
        {
            return ViewModel.ChartHookVisible;
        }

        /// <summary>
        /// Returns true when a running spotlight consumed the back press. Otherwise it hides the
        /// keyboard and returns false, leaving back handling to the caller.
        /// </summary>
        public bool TryHandleBackButton()
        {
            var spotlightProcessed = TryFinishSpotlight();
            if (!spotlightProcessed)
            {
                Context!.HideSoftKeyboard();
            }
            return spotlightProcessed;
        }

        /// <summary>
        /// Registered on the toolbar in AttachEvents; the market id passed may be null. Returning
        /// false leaves the long click unconsumed.
        /// </summary>
        public bool OnLongClick(View v)
        {
            QAMarketTools.ShowQAMarketTool(ViewModel?.Market?.Id);
            return false;
        }

        /// <summary>
        /// Gives the spotlight another chance once the flip finishes.
        /// </summary>
        public void OnFlipFinished()
        {
            ShowSpotlight();
        }
        
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            _isDisposed = true;
        }

        /// <summary>
        /// Skips work once disposed, once the Java peer is gone, or when the base reports no run is
        /// needed. Otherwise it hides the buttons container while the keyboard is visible and
        /// recomputes the chart button margin.
        /// </summary>
        protected override void ViewTreeObserverOnGlobalLayout(object sender, EventArgs e)
        {
            if (_isDisposed
                || this.IsJavaPeerDisposed()
                || !IsViewTreeObserverRunNeeded())
            {
                return;
            }

            ViewStates visibility = IsKeyboardVisible
                ? ViewStates.Gone
                : ViewStates.Visible;

            _buttonsContainer.Visibility = visibility;

            // Runs after the visibility change, so a hidden container counts as height 0 in the
            // margin calculation.
            UpdateChartFloatingButtonMargins();

            base.ViewTreeObserverOnGlobalLayout(sender, e);
        }

        protected override IEnumerable<IMessageObserver> GetObservers()
        {
            foreach (var observer in base.GetObservers())
            {
                yield return observer;
            }

            // Adds an observer for ticket level-of-advancement change requests on top of the base
            // observers.
            yield return new TicketLevelOfAdvancementChangeRequestedMessageObserver(this);
        }

        /// <summary>
        /// The toolbar long-click is always attached. Knockout markets also attach the
        /// orchestrator's events and its global-layout listener to the fragment view.
        /// </summary>
        protected override void AttachEvents()
        {
            base.AttachEvents();

            Toolbar.SetOnLongClickListener(this);

            if (!ViewModel!.Market.IsKnockout)
            {
                return;
            }

            _tradeViewKnockoutOrchestrator ??=
                new TradeViewKnockoutOrchestrator(
                    ViewModel!.KnockoutTradeTicketViewModel!.KnockoutUpDownMarketSelectionPO, 
                    Context!,
                    this);

            _tradeViewKnockoutOrchestrator.AttachEvents();

            FragmentView!.ViewTreeObserver.AddOnGlobalLayoutListener(_tradeViewKnockoutOrchestrator.GlobalLayoutListener!);
        }

        /// <summary>
        /// Mirrors AttachEvents. It returns early for non-knockout markets, or when no orchestrator
        /// was ever created, so there is nothing to remove.
        /// </summary>
        protected override void DetachEvents()
        {
            base.DetachEvents();

            Toolbar.SetOnLongClickListener(null);

            if (!ViewModel!.Market.IsKnockout)
            {
                return;
            }

            if (_tradeViewKnockoutOrchestrator == null)
            {
                return;
            }

            _tradeViewKnockoutOrchestrator.DetachEvents();

            FragmentView!.ViewTreeObserver.RemoveOnGlobalLayoutListener(_tradeViewKnockoutOrchestrator.GlobalLayoutListener!);
        }

        /// <summary>
        /// Returns 0 unless the container is Visible, so a hidden container adds no offset to the
        /// chart button margin.
        /// </summary>
        private int GetButtonsContainerHeight()
        {
            if (_buttonsContainer!.Visibility != ViewStates.Visible)
            {
                return 0;
            }

            return _buttonsContainer.MeasuredHeight;
        }

        private void UpdateKnockoutSelectionVisibility()
        {
            _knockoutDirectionView!.Visibility = _isKnockoutSelectionVisible
                ? ViewStates.Visible
                : ViewStates.Gone;

            _knockoutLevelView!.Visibility = _isKnockoutSelectionVisible
                ? ViewStates.Visible
                : ViewStates.Gone;
        }

        /// <summary>
        /// Any segment other than Trade shows OrderFragment with the order view model.
        /// </summary>
        private void DisplayFragmentForSegment(TransactionGeneralType chosenSegment)
        {
            if (chosenSegment == TransactionGeneralType.Trade)
            {
                DisplayChosenSegment(typeof(TradeFragment), ViewModel!.TradeViewModel);
            }
            else
            {
                DisplayChosenSegment(typeof(OrderFragment), ViewModel!.OrderViewModel);
            }
        }

        /// <summary>
        /// Looks for an existing fragment tagged with the Java name in the activity's manager and
        /// runs pending child transactions. If none is found, it creates one through
        /// ChildFragmentManager. It then assigns the view model and replaces the container content
        /// under the same tag, so later lookups find it.
        /// </summary>
        private void DisplayChosenSegment(Type type, IMvxViewModel viewModel)
        {
            var fragmentJavaName = type.FragmentJavaName();
            _displayedFragment = (MvxFragment)Activity!.SupportFragmentManager.FindFragmentByTag(fragmentJavaName);

            ChildFragmentManager.ExecutePendingTransactions();

            if (_displayedFragment == null)
            {
                _displayedFragment = (MvxFragment)ChildFragmentManager.Instantiate(fragmentJavaName);
            }

            _displayedFragment.ViewModel = viewModel;

            var fragmentTransaction = Activity!.SupportFragmentManager.BeginTransaction();

            fragmentTransaction.Replace(Resource.Id.trade_order_fragment_container, _displayedFragment, fragmentJavaName);

            // While stopped, the transaction is left uncommitted, so no replace happens then, yet
            // _displayedFragment already points at the new instance.
            if (!_isFragmentStopped)
            {
                fragmentTransaction.CommitAllowingStateLoss();
            }
        }

        /// <summary>
        /// Top padding of the buttons container reserves the standard simulation height when
        /// simulation is visible, and a different dimension otherwise.
        /// </summary>
        private void UpdateHeightOfSpaceAboveBottomButtons()
        {
            var resourceId = IsSimulationVisible
                ? Resource.Dimension.trade_ticket_be_standard_height
                : Resource.Dimension.space_not_added_to_be_height;

            int verticalPadding = Resources!.GetDimensionPixelSize(resourceId);
            _buttonsContainer.SetPadding(0, verticalPadding, 0, 0);
        }

        /// <summary>
        /// Only runs when the button's layout params support margins. Reassigning LayoutParameters
        /// makes the new margin take effect.
        /// </summary>
        private void UpdateChartFloatingButtonMargins()
        {
            if (!(ChartFloatingButton?.LayoutParameters is ViewGroup.MarginLayoutParams floatButtonLayout))
            {
                return;
            }

            int bottomMargin = IsSimulationVisible
                ? GetBottomMarginWithSimulationBar()
                : GetBottomMarginWithoutSimulationBar();

            floatButtonLayout.BottomMargin = bottomMargin;

            ChartFloatingButton.LayoutParameters = floatButtonLayout;
        }

        /// <summary>
        /// Example: with a 160 px visible container and a 16 px fab_margin, the bottom margin is
        /// 160 - 16 = 144 px; with the container hidden it is 0 - 16 = -16 px.
        /// </summary>
        private int GetBottomMarginWithoutSimulationBar()
        {
            return GetButtonsContainerHeight() - Resources!.GetDimensionPixelSize(Resource.Dimension.fab_margin);
        }

        /// <summary>
        /// Adds the measured simulation bar height. With a 160 px container, an 80 px bar and a 16
        /// px fab_margin, the margin is 160 + 80 - 16 = 224 px.
        /// </summary>
        private int GetBottomMarginWithSimulationBar()
        {
            int defaultMargin = Resources!.GetDimensionPixelSize(Resource.Dimension.fab_margin);


            return
                GetButtonsContainerHeight()
                + _simulationBar!.MeasuredHeight
                - defaultMargin;
        }

        /// <summary>
        /// Found in the toolbar on each access.
        /// </summary>
        private CiTextView ToolbarTitleTextView => Toolbar!.FindViewById<CiTextView>(Resource.Id.toolbar_title);

        /// <summary>
        /// Drops the previous binding by its key, then binds the More item's enabled state to
        /// MoreButton.IsEnabled. No binding is made when the item is not in the menu.
        /// </summary>
        private void CreateMoreButtonBinding()
        {
            this.ClearBindings(sourceBindingTagToClear: MoreButtonClearBindingKey);

            var menu = Menu?.FindItem(NavigationActionItemTypeExtensions.CurrentNavigationRightMenuActionButtonResourceId());
            if (menu ==null )
            {
                return;
            }

            this.CreateBinding(menu)
                .For(nameof(IMenuItem.MenuItemEnabled))
                .To<TradeTicketViewModel>(vm => vm!.MoreButton.IsEnabled)
                .WithClearBindingKey(MoreButtonClearBindingKey)
                .Apply();
        }

        /// <summary>
        /// Clones the current constraints and frees the simulation background view's top and
        /// bottom. When simulation is visible, its bottom is anchored to the buttons container's
        /// top, placing it above the buttons. Otherwise its top is anchored there, pushing it down
        /// behind them.
        /// </summary>
        private void AnimateSimulation()
        {
            var constraintSet = new ConstraintSet();
            constraintSet.Clone(ConstraintLayoutForAnimation);
            constraintSet.Clear(Resource.Id.trade_simulation_background_view, ConstraintSet.Bottom);
            constraintSet.Clear(Resource.Id.trade_simulation_background_view, ConstraintSet.Top);

            var idsToSetVisibilityModeOn = new List<int>
            {
                Resource.Id.fragment_trade_quote_ui_blocker_view,
                Resource.Id.fragment_trade_quote_banner,
                Resource.Id.chart_simulation_divider,
                Resource.Id.fragment_trade_cancel_quote_button,
                Resource.Id.fragment_trade_accept_quote_button,
                Resource.Id.favorites_price_alert_divider,
                Resource.Id.fragment_button_bottom,
                Resource.Id.trade_ticket_error_buttons_visibility_group
            };

            // VisibilityModeIgnore keeps ApplyTo from restoring the visibility captured at clone
            // time. These views have their visibility driven by bindings.
            foreach (var idOfViewToManualAnimate in idsToSetVisibilityModeOn)
            {
                constraintSet.SetVisibilityMode(idOfViewToManualAnimate, ConstraintSet.VisibilityModeIgnore);
            }

            var visibilityTransitionDuration = FragmentView!.NoAnimationDuration();
            _transitionForMarginSimulation.SetDuration(visibilityTransitionDuration);

            constraintSet.Connect(
                Resource.Id.trade_simulation_background_view, 
                   IsSimulationVisible 
                       ? ConstraintSet.Bottom 
                       : ConstraintSet.Top,
                Resource.Id.trade_ticket_error_vertical_buttons_container,
                ConstraintSet.Top, 0);

            // The delayed transition must begin before ApplyTo so the constraint change is
            // animated with the fade.
            TransitionManager.BeginDelayedTransition(ConstraintLayoutForAnimation, _transitionForMarginSimulation);
            constraintSet.ApplyTo(ConstraintLayoutForAnimation);
        }

        /// <summary>
        /// Must run before SetupTexts, SetupColors and Bind use these fields. Most views are found
        /// through FragmentView, and three through the fragment's FindViewById extension using the
        /// public id properties.
        /// </summary>
        protected override void InitializeViewFields()
        {
            base.InitializeViewFields();
            _buttonsContainer = FragmentView!.FindViewById<ConstraintLayout>(Resource.Id.trade_ticket_error_vertical_buttons_container);
            _cancelButton = FragmentView!.FindViewById<CiButton>(Resource.Id.fragment_trade_cancel_button);
            _tryAgainButton = FragmentView!.FindViewById<CiButton>(Resource.Id.cb_try_again);
            _cancelQuoteRequestButton = FragmentView!.FindViewById<CiButton>(Resource.Id.fragment_trade_cancel_request_button);
            _cancelQuoteButton = FragmentView!.FindViewById<CiButton>(Resource.Id.fragment_trade_cancel_quote_button);
            _acceptQuoteButton = FragmentView!.FindViewById<CiButton>(Resource.Id.fragment_trade_accept_quote_button);
            _transactionErrorButtonsVisibilityGroup = FragmentView!.FindViewById<Group>(Resource.Id.trade_ticket_error_buttons_visibility_group);
            _transactionErrorMainContainerVisibilityGroup = FragmentView!.FindViewById<Group>(Resource.Id.trade_ticket_error_main_container_visibility_group);
            _quoteBanner = FragmentView!.FindViewById<CiBanner>(Resource.Id.fragment_trade_quote_banner);
            _tradeFailedBanner = FragmentView!.FindViewById<CiBanner>(Resource.Id.fragment_trade_failed_banner);
            _quoteUIBlockerView = FragmentView!.FindViewById(Resource.Id.fragment_trade_quote_ui_blocker_view);
            _placeTradeButton = FragmentView!.FindViewById<CiButton>(Resource.Id.fragment_button_bottom);
            _knockoutDirectionView = FragmentView!.FindViewById<CiMarketDirectionSegmentedControlView>(Resource.Id.knockoutDirectionView);
            _tradeOrderSegmentedControl = FragmentView!.FindViewById<CiSegmentedControlView>(Resource.Id.frame_container_order);

            _knockoutLevelView = this.FindViewById<CiDecimalTextInput>(KnockoutLevelViewId);
            _directionSelectionTradeTicket = this.FindViewById<CiMarketDirectionSegmentedControlView>(DirectionSelectionTradeTicketId);
            _tradeScrollableContentLayout = this.FindViewById<ConstraintLayout>(Resource.Id.trade_ticket_scrollable_content_layout);
            _simulationBar = FragmentView!.FindViewById<SimulationBar>(Resource.Id.trade_simulation_background_view);
        }
    }
}
