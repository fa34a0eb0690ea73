using FenvaRex.Mobile.Core.Attributes;
using FenvaRex.Mobile.Core.Commands.Common.Interfaces;
using FenvaRex.Mobile.Core.Commands.Portfolio.Interfaces;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Factories.CommandBuilders.Interfaces;
using FenvaRex.Mobile.Core.Localization;
using FenvaRex.Mobile.Core.Models.Application;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Market.CommandHolders.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Trade;
using FenvaRex.Mobile.Core.PresentationObjects.UILibrary.TemporaryPOs;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.Core.ViewModels.Portfolio.Interfaces;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using MvvmCross.Plugin.Messenger;
using System;
using System.Collections.Generic;
using FenvaRex.Domain.Enums;

namespace FenvaRex.Mobile.Core.ViewModels.UILibrary
{
    /// <summary>
    /// Gallery page for segmented controls; each dictionary maps an enum value to the label of one
    /// segment.
    /// </summary>
    [Title("SegmentedControls")]
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public class UILibrarySegmentedControlsViewModel : ViewModelBase
    {
        private readonly IMarketsRepository _marketsRepository;
        private readonly IUserDetailsService _userDetailsService;
        private readonly IUserRepository _userRepository;
        private readonly IMvxMessenger _messenger;
        private readonly ISpreadCalculatorFactory _spreadCalculatorFactory;
        private readonly ICommandBuilderFactory _commandBuilderFactory;
        private readonly IOpenMarketMenuCommandBuilder _openMarketMenuCommandBuilder;
        private readonly IFormattedDecimalFactory _formattedDecimalFactory;
        private readonly IMarketPOCommandsHolder _marketPOCommandsHolder;
        private OrderExpiryType _currentGoodTillSegment;
        private UILibraryMarketPO _market;
        private MarketStatusSummary _currentMarketStatusSummary;

        public UILibrarySegmentedControlsViewModel(
            IMarketsRepository marketsRepository,
            IUserDetailsService userDetailsService,
            IUserRepository userRepository,
            IMvxMessenger messenger,
            ISpreadCalculatorFactory spreadCalculatorFactory,
            ICommandBuilderFactory commandBuilderFactory,
            IOpenMarketMenuCommandBuilder openMarketMenuCommandBuilder,
            IFormattedDecimalFactory formattedDecimalFactory,
            IMarketPOCommandsHolder marketPOCommandsHolder
            )
        {
            _marketsRepository = marketsRepository;
            _userDetailsService = userDetailsService;
            _userRepository = userRepository;
            _messenger = messenger;
            _spreadCalculatorFactory = spreadCalculatorFactory;
            _commandBuilderFactory = commandBuilderFactory;
            _openMarketMenuCommandBuilder = openMarketMenuCommandBuilder;
            _formattedDecimalFactory = formattedDecimalFactory;
            _marketPOCommandsHolder = marketPOCommandsHolder;
        }

        #region Direction selection
        public MarketDirectionSelectionPO DirectionSelectionProductPage { set => _directionSelectionProductPage = value; }
        public MarketDirectionSelectionPO DirectionSelectionTradeTicket { set => _directionSelectionTradeTicket = value; }
        public MarketDirectionSelectionPO DirectionSelectionMiniTradeTicket { set => _directionSelectionMiniTradeTicket = value; }
        #endregion Direction selection

        #region TradingTabs
        /// <summary>
        /// The Market and Limit labels are localized; the other segment labels are fixed strings.
        /// </summary>
        public Dictionary<System.Enum, string> TradeOrderSegments { get; private set; } = new Dictionary<System.Enum, string> {
            {TransactionGeneralType.Market, LocalizationProviderLocator.LocalizationProvider["Market"] },
            {TransactionGeneralType.Limit, LocalizationProviderLocator.LocalizationProvider["Limit"] }
        };

        /// <summary>
        /// Three identical stop loss maps so three controls on the page can each keep their own
        /// selection.
        /// </summary>
        public Dictionary<System.Enum, string> StopLossSegmentsOne { get; private set; } = new Dictionary<System.Enum, string> {
            {FenvaRex.Domain.Models.Enums.StopLossType.Regular, "SL" }, // Must display Stop Loss abbreviated with no space between SL when used in mini trade ticket
            {FenvaRex.Domain.Models.Enums.StopLossType.Limit, "TP" }   // Must display Take Profit abbreviated with no space between TP when used in mini trade ticket
        };

        public Dictionary<System.Enum, string> StopLossSegmentsTwo { get; private set; } = new Dictionary<System.Enum, string> {
            {FenvaRex.Domain.Models.Enums.StopLossType.Regular, "SL" }, // Must display Stop Loss abbreviated with no space between SL when used in mini trade ticket
            {FenvaRex.Domain.Models.Enums.StopLossType.Limit, "TP" }   // Must display Take Profit abbreviated with no space between TP when used in mini trade ticket
        };

        public Dictionary<System.Enum, string> StopLossSegmentsThree { get; private set; } = new Dictionary<System.Enum, string> {
            {FenvaRex.Domain.Models.Enums.StopLossType.Regular, "SL" }, // Must display Stop Loss abbreviated with no space between SL when used in mini trade ticket
            {FenvaRex.Domain.Models.Enums.StopLossType.Limit, "TP" }   // Must display Take Profit abbreviated with no space between TP when used in mini trade ticket
        };

        /// <summary>
        /// Keys are OrderExpiryType values, the same type as CurrentGoodTillSegment.
        /// </summary>
        public Dictionary<System.Enum, string> GoodTillSegments { get; private set; } = new Dictionary<System.Enum, string> {
            {OrderExpiryType.GTC, "Not daily" },
            {OrderExpiryType.GFD, "Daily" } // Only shown if trade order type is market!!
        };

        public Dictionary<System.Enum, string> ListSegmentedControl { get; private set; } = new Dictionary<System.Enum, string> {
            {PositionStatus.Open, "Open" },
            {PositionStatus.Working, "Working" }
        };

        /// <summary>
        /// Four states, so the control can show each market status on its own.
        /// </summary>
        public Dictionary<System.Enum, string> MarketStatusControl { get; private set; } = new Dictionary<System.Enum, string> {
            {MarketStatusSummary.Closed, "Closed" },
            {MarketStatusSummary.NearlyOpen, "Nearly open" },
            {MarketStatusSummary.Normal, "Open" },
            {MarketStatusSummary.Indicative, "Market indicated closed" },
        };


        public MarketStatusSummary CurrentMarketStatusSummary { set => _currentMarketStatusSummary = value; }
        /// <summary>
        /// Hands the view the selected enum value and its title so a button label can be updated.
        /// </summary>
        public ICiInteraction<(Enum selectedValue, string title)> UpdateButtonTitleInteraction => _updateButtonTitleInteraction;
        #endregion TradingTabs

        #region Backing fields
        private readonly ICiInteraction<(Enum selectedValue, string title)> _updateButtonTitleInteraction = new CiInteraction<(Enum selectedValue, string title)>();
        private MarketDirectionSelectionPO _directionSelectionProductPage;
        private MarketDirectionSelectionPO _directionSelectionTradeTicket;
        private MarketDirectionSelectionPO _directionSelectionMiniTradeTicket;
        private TransactionGeneralType _currentTradeOrderSegment;
        private FenvaRex.Domain.Models.Enums.StopLossType _currentStopLossOneSegment;
        private FenvaRex.Domain.Models.Enums.StopLossType _currentStopLossTwoSegment;
        private FenvaRex.Domain.Models.Enums.StopLossType _currentStopLossThreeSegment;
        private PositionStatus _currentPositionStatus;
        public TransactionGeneralType CurrentTradeOrderSegment { set => _currentTradeOrderSegment = value; }
        public FenvaRex.Domain.Models.Enums.StopLossType CurrentStopLossOneSegment { set => _currentStopLossOneSegment = value; }
        public FenvaRex.Domain.Models.Enums.StopLossType CurrentStopLossTwoSegment { set => _currentStopLossTwoSegment = value; }
        public FenvaRex.Domain.Models.Enums.StopLossType CurrentStopLossThreeSegment { set => _currentStopLossThreeSegment = value; }
        public OrderExpiryType CurrentGoodTillSegment { set => _currentGoodTillSegment = value; }
        public PositionStatus CurrentListSegmentedControl { set => _currentPositionStatus = value; }
        #endregion Backing fields

        public override void ViewStart()
        {
            base.ViewStart();
        }

        /// <summary>
        /// async void: the view gets no task back, so an exception from the repository call is
        /// not returned to the caller of ViewResume. The library opens from the log-in screen: with
        /// nobody logged in there are no markets to show.
        /// </summary>
        public override async void ViewResume()
        {
            base.ViewResume();
            if (!_userRepository.TryGetUser(out _))
                return;
            var market = (await _marketsRepository.GetPopularMarkets());

            // Only the first popular market is used, so an empty market list throws here; the
            // object is rebuilt on every resume.
            _market = new UILibraryMarketPO(market.GetMarkets()[0],
                _messenger,
                _spreadCalculatorFactory,
                _marketPOCommandsHolder,
                _openMarketMenuCommandBuilder,
                _commandBuilderFactory.Get<INavigateToViewModelCommandBuilder<TradeTicketViewModel, ITransactionPrepareParams>>(),
                _formattedDecimalFactory);
        }
    }
}
