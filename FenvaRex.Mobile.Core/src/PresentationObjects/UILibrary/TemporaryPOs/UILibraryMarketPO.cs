/*
 * Presents one market to the UI library as an IMarketPO by holding the IMarket it was built from
 * and exposing prices, spread, daily change, formatted labels, watchlist state and buy and sell
 * commands as properties for binding. The constructor stores the market, messenger, command holder
 * and formatted-decimal factory, and readers then pull values through getters that return private
 * backing fields or get-only auto-properties. BidValue and OfferValue are derived from SellPrice
 * and BuyPrice. The interface Id can be given per instance while the class Id keeps returning its
 * own field. Subscribe, Unsubscribe and SetAdjustmentsToPricing hold no statements, so the order
 * of calls to them imposes no requirement.
 */
using FenvaRex.Domain.Calculators.Interfaces;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Interfaces.ChangesNotifications;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Values;
using FenvaRex.Mobile.Core.Commands.Common.Interfaces;
using FenvaRex.Mobile.Core.Commands.Portfolio.Interfaces;
using FenvaRex.Mobile.Core.Enums.UILibrary.States;
using FenvaRex.Mobile.Core.Enums.UILibrary.States.Common;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.Helpers;
using FenvaRex.Mobile.Core.Models.Common.Interfaces;
using FenvaRex.Mobile.Core.Models.FormattedText;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Market.CommandHolders.Interfaces;
using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;
using System;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Core.PresentationObjects.Interfaces;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.PresentationObjects.UILibrary.TemporaryPOs
{
    /// <summary>
    /// Derives from POBase and implements IMarketPO, with the interface's Id implemented explicitly
    /// further down so that reads through the interface can differ from reads through the class.
    /// </summary>
    public class UILibraryMarketPO: POBase, IMarketPO
    {
        private readonly IMvxMessenger _messenger;
        private readonly IMarketPOCommandsHolder _marketPOCommandsHolder;
        private readonly ISpreadCalculator _spreadCalculator;
        private readonly IFormattedDecimalFactory _formattedDecimalFactory;
        private readonly IMvxAsyncCommand<ITransactionPrepareParams> _navigateToTrade;

        private IMvxCommand _addToWatchlistCommand;
        private bool _anyWatchlistAvailable;

        private EventHandler _marketValuesChanged;
        private decimal _buyPrice;
        private decimal _sellPrice;
        private IFormattedDecimal _adjustedBuyPrice;
        private ISpread _marketSpread;
        private readonly int _id;
        private readonly string _name;
        private decimal _changeFromLastUpdateBuy;
        private decimal _changeFromLastUpdateSell;
        private readonly MarketPrice _marketPrice;
        private decimal _sellLabelAdditionalInfo;
        private decimal _buyLabelAdditionalInfo;
        private bool _showSpread;
        private readonly Models.FormattedText.FormattedText _formattedDailyChange;
        private bool _subscribed;
        private MarketStatusSummary _marketStatusSummary;
        private Origin _origin;
        private readonly Models.FormattedText.FormattedText _highLabelFormattedText;
        private readonly Models.FormattedText.FormattedText _lowLabelFormattedText;
        private decimal _dailyPriceChange;
        private IMvxCommand _swipeStartedCommand;
        private bool _onWatchlist;
        private readonly IMvxCommand<IMarketHolder> _openMoreMenuCommand;
        private PriceState _buyPriceState;
        private PriceState _sellPriceState;
        private readonly Models.FormattedText.FormattedText _nameFormattedText;
        private IMvxAsyncCommand _buyButtonCommand;
        private IMvxAsyncCommand _buySwipeMenuCommand;
        private IMvxAsyncCommand _buyFullSwipeCommand;
        private IMvxAsyncCommand _sellButtonCommand;
        private IMvxAsyncCommand _sellSwipeMenuCommand;
        private IMvxAsyncCommand _sellFullSwipeCommand;
        private readonly IMarket _market;

        /// <summary>
        /// NoInlining asks the JIT to keep each marked member as a separate call rather than
        /// folding its body into callers; it does not change what the member returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public UILibraryMarketPO(
            IMarket market,
            IMvxMessenger messenger,
            ISpreadCalculatorFactory spreadCalculatorFactory,
            IMarketPOCommandsHolder marketPOCommandsHolder,
            IOpenMarketMenuCommandBuilder openMarketMenuCommandBuilder,
            INavigateToViewModelCommandBuilder<TradeTicketViewModel, ITransactionPrepareParams> navigateToTradeCommandBuilder,
            IFormattedDecimalFactory formattedDecimalFactory)
        {
            // The arguments are stored as given with no null check, so a null market is kept as
            // null and later returned by the Market property.
            _market = market;
            _messenger = messenger;
            _marketPOCommandsHolder = marketPOCommandsHolder;
            _formattedDecimalFactory = formattedDecimalFactory;
        }

        /// <summary>
        /// Both accessors have empty bodies, so a handler passed with += or -= is not stored
        /// anywhere. Attaching a handler therefore never results in it being invoked by this class.
        /// </summary>
        public event EventHandler MarketValuesChanged
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add { }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove { }
        }

        /// <summary>
        /// A get-only auto-property that the constructor does not assign, so it reads as null.
        /// AdjustedBuyPrice differs from it because it reads the _adjustedBuyPrice field instead.
        /// </summary>
        public IFormattedDecimal AdjustedSellPrice
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        public IFormattedDecimal AdjustedBuyPrice
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _adjustedBuyPrice;
        }

        /// <summary>
        /// The setter discards the incoming value, so a read after writing 5m still returns
        /// whatever _changeFromLastUpdateBuy holds (0m unless code inside the class assigns the
        /// field). The same get-field and discard-on-set pattern applies to every property below
        /// that pairs a field getter with an empty setter.
        /// </summary>
        public decimal ChangeFromLastUpdateBuy
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _changeFromLastUpdateBuy;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        public decimal ChangeFromLastUpdateSell
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _changeFromLastUpdateSell;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// Set-only: callers can assign a value but can never read it back, and the assignment is
        /// discarded.
        /// </summary>
        public IFormattedDecimal DailyPriceChangePoints
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        public ISpread MarketSpread
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _marketSpread;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        public int Id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _id;
        }

        /// <summary>
        /// Holds an id supplied through the IMarketPO interface. A value of null means no id has
        /// been supplied yet.
        /// </summary>
        private int? _assignedId;

        /// <summary>
        /// The sample market's id until an id is given.
        /// </summary>
        int IMarketPO.Id
        {
            // Example: before any assignment, _assignedId is null and the read falls through to
            // Id, which returns _id. After 42 is assigned through IMarketPO, reads through the
            // interface give 42, while the class's own Id still returns _id, so code holding the
            // concrete type can see a different id.
            get => _assignedId ?? Id;
            set => _assignedId = value;
        }

        public string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _name;
        }

        /// <summary>
        /// The bid maps to the sell side and the offer maps to the buy side. Each of these
        /// properties re-reads its price getter on every access rather than caching a value.
        /// </summary>
        public decimal BidValue => SellPrice;

        public decimal OfferValue => BuyPrice;

        /// <summary>
        /// OfferValue follows this getter, so both report _buyPrice. A value written here reaches
        /// neither property.
        /// </summary>
        public decimal BuyPrice
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _buyPrice;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        public decimal SellPrice
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _sellPrice;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        public MarketPrice MarketPrice
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _marketPrice;
        }

        /// <summary>
        /// Set-only, like the sell-side property below. The two match the offer and bid parameters
        /// of SetAdjustmentsToPricing.
        /// </summary>
        public decimal BuyPriceAdjustmentValue
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        public decimal SellPriceAdjustmentValue
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// No assignment anywhere in the class, so the value reads as null. The same holds for the
        /// other get-only auto-properties here, such as the label texts, DailyPointsChange,
        /// NameFormatted and AdditionalInfoText. The bool ones, ShowChange and ShowChangeDirection,
        /// read false.
        /// </summary>
        public string SpreadFormatted
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        public bool ShowSpread
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _showSpread;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        public Models.FormattedText.FormattedText FormattedDailyChange
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _formattedDailyChange;
        }

        public MarketPriceFormattedText SellLabelFormattedText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        public MarketPriceFormattedText BuyLabelFormattedText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        /// <summary>
        /// The setter is private, so only members of this class can change the value. The compiler
        /// gives this auto-property its own hidden field, which is separate from _subscribed, so
        /// writing _subscribed does not change what Subscribed returns.
        /// </summary>
        public bool Subscribed
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set;
            get;
        }

        public MarketStatusSummary MarketStatusSummary
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _marketStatusSummary;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public Origin Origin
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _origin;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        public Models.FormattedText.FormattedText HighLabelFormattedText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _highLabelFormattedText;
        }

        public Models.FormattedText.FormattedText LowLabelFormattedText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _lowLabelFormattedText;
        }

        public decimal DailyPriceChange
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _dailyPriceChange;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public string DailyPointsChange
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        public bool ShowChange
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        public bool ShowChangeDirection
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        public IMvxCommand SwipeStartedCommand
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _swipeStartedCommand;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        public bool OnWatchlist
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _onWatchlist;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// Backed by a non-readonly field, so code inside the class could replace the command after
        /// construction. AddToWatchlistSwipeMenuCommand, by contrast, is a get-only auto-property
        /// with no assignment and reads as null.
        /// </summary>
        public IMvxCommand AddToWatchlistCommand
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _addToWatchlistCommand;
        }

        public IMvxCommand AddToWatchlistSwipeMenuCommand
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        public IMvxCommand<IMarketHolder> OpenMoreMenuCommand
        {
            // _openMoreMenuCommand is readonly and the constructor does not assign it. Because a
            // readonly field can only be set in a constructor or initializer, this getter returns
            // null for the lifetime of the object.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _openMoreMenuCommand;
        }

        public PriceState BuyPriceState
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _buyPriceState;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        public PriceState SellPriceState
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _sellPriceState;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        public Models.FormattedText.FormattedText NameFormatted
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        public bool AnyWatchlistAvailable
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _anyWatchlistAvailable;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        /// <summary>
        /// Each side, buy and sell, has three async commands: one for the button, one for the swipe
        /// menu and one for the full swipe. Each command reads its own field, so replacing one does
        /// not affect the others.
        /// </summary>
        public IMvxAsyncCommand BuyButtonCommand
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _buyButtonCommand;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        public IMvxAsyncCommand BuySwipeMenuCommand
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _buySwipeMenuCommand;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        public IMvxAsyncCommand BuyFullSwipeCommand
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _buyFullSwipeCommand;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        public IMvxAsyncCommand SellButtonCommand
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _sellButtonCommand;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        public IMvxAsyncCommand SellSwipeMenuCommand
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _sellSwipeMenuCommand;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        public IMvxAsyncCommand SellFullSwipeCommand
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _sellFullSwipeCommand;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// Returns the same IMarket instance that was passed to the constructor.
        /// </summary>
        public IMarket Market
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _market;
        }

        public string AdditionalInfoText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        /// <summary>
        /// Going by BidValue and OfferValue, offerAdjustment belongs to the buy side and
        /// bidAdjustment to the sell side. The method holds no statements, so calling it changes
        /// none of the price properties.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetAdjustmentsToPricing(decimal offerAdjustment, decimal bidAdjustment)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Subscribe()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Unsubscribe()
        {
        }

        /// <summary>
        /// The (object sender, PriceChange change) signature matches
        /// EventHandler&lt;PriceChange&gt;, so this method can be attached to an event of that
        /// type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Market_PriceChanged(object sender, PriceChange change)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ResetValues()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AttachNavigationCommands()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CheckWatchlistAvailability()
        {
        }
    }
}
