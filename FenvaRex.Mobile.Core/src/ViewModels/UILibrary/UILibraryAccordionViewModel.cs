/*
 * Builds four sample transaction-option controls for an accordion showcase screen. The constructor
 * only null-checks and stores its dependencies, so nothing is built and all four option properties
 * stay null until Initialize runs. Initialize loads the popular markets and takes the first one.
 * The take-profit, auto-rollover and stop-loss factories then create options for that market,
 * while the hedging option is created from a flag alone. Each result goes through its property
 * setter, which raises a change notification, so the bound accordions fill in once Initialize
 * completes.
 */
using System;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Attributes;
using FenvaRex.Mobile.Core.Commands.Portfolio.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Factories.Options.Interfaces;
using FenvaRex.Mobile.Core.Factories.CommandBuilders.Interfaces;
using FenvaRex.Mobile.Core.Options.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Market.CommandHolders.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Base;
using MvvmCross.Plugin.Messenger;

namespace FenvaRex.Mobile.Core.ViewModels.UILibrary
{
    /// <summary>
    /// Showcase screen for accordion-style transaction option controls: take profit, auto rollover,
    /// stop loss and hedging.
    /// </summary>
    [Title("Accordions")]
    public class UILibraryAccordionViewModel : ViewModelBase
    {
        #region Private variables

        /// <summary>
        /// Builds HedgingOption in Initialize; of the four option factories, it is the only one
        /// whose Create call takes no market.
        /// </summary>
        private readonly IHedgingTransactionOptionFactory _factory;
        /// <summary>
        /// Builds StopLossOption in Initialize, in TransactionMode.Create for the first popular
        /// market.
        /// </summary>
        private readonly IStopLossTransactionOptionFactory _stopLossTransactionOptionFactory;
        private readonly IUserDetailsService _userDetailsService;
        private readonly IUserRepository _userRepository;
        private readonly IMarketsRepository _marketsRepository;
        private readonly IMvxMessenger _messenger;

        private readonly ISpreadCalculatorFactory _spreadCalculatorFactory;

        private readonly ICommandBuilderFactory _commandBuilderFactory;

        private readonly IOpenMarketMenuCommandBuilder _openMarketMenuCommandBuilder;

        /// <summary>
        /// Builds AutoRolloverOption in Initialize from the first popular market and a false flag.
        /// </summary>
        private readonly IAutoRolloverTransactionOptionFactory _rolloverTransactionOptionFactory;

        /// <summary>
        /// Builds TakeProfitOption in Initialize, in TransactionMode.Create for the first popular
        /// market.
        /// </summary>
        private readonly ITakeProfitTransactionOptionFactory _takeProfitTransactionOptionFactory;

        private readonly IFormattedDecimalFactory _formattedDecimalFactory;

        private readonly IMarketPOCommandsHolder _marketPOCommandsHolder;

        /// <summary>
        /// Backing fields for the four bound options; each stays null until Initialize assigns it
        /// through its property.
        /// </summary>
        private ITakeProfitSelectableTransactionOption _takeProfitOption;

        private IAutoRolloverSelectableTransactionOption _autoRolloverOption;

        private IStopLossSelectableTransactionOption _stopLossOption;

        private IHedgingSelectableTransactionOption _hedgingOption;

        #endregion

        #region Constructor

        /// <summary>
        /// All dependencies are required. A null for any of them throws ArgumentNullException
        /// before the view model can be used, so a container registration must exist for each one.
        /// </summary>
        public UILibraryAccordionViewModel(IHedgingTransactionOptionFactory factory,
                            IStopLossTransactionOptionFactory stopLossTransactionOptionFactory
            , IUserDetailsService userDetailsService
            , IUserRepository userRepository
            , IMarketsRepository marketsRepository
            , IMvxMessenger messenger
            , ISpreadCalculatorFactory spreadCalculatorFactory
            , ICommandBuilderFactory commandBuilderFactory
            , IOpenMarketMenuCommandBuilder openMarketMenuCommandBuilder
            , IAutoRolloverTransactionOptionFactory rolloverTransactionOptionFactory
            , ITakeProfitTransactionOptionFactory takeProfitTransactionOptionFactory
            , IFormattedDecimalFactory formattedDecimalFactory
            , IMarketPOCommandsHolder marketPOCommandsHolder)
        {
            // The hedging factory is kept as _factory; Initialize calls it to create
            // HedgingOption.
            _factory = factory ?? throw new ArgumentNullException(nameof(factory));
            _stopLossTransactionOptionFactory = stopLossTransactionOptionFactory ?? throw new ArgumentNullException(nameof(stopLossTransactionOptionFactory));
            _userDetailsService = userDetailsService ?? throw new ArgumentNullException(nameof(userDetailsService));
            _userRepository = userRepository ?? throw new ArgumentNullException(nameof(userRepository));
            // The markets repository is the only data source Initialize reads, and the option
            // factories receive the market it returns.
            _marketsRepository = marketsRepository ?? throw new ArgumentNullException(nameof(marketsRepository));
            _messenger = messenger ?? throw new ArgumentNullException(nameof(messenger));
            _spreadCalculatorFactory = spreadCalculatorFactory ?? throw new ArgumentNullException(nameof(spreadCalculatorFactory));
            _commandBuilderFactory = commandBuilderFactory ?? throw new ArgumentNullException(nameof(commandBuilderFactory));
            _openMarketMenuCommandBuilder = openMarketMenuCommandBuilder ?? throw new ArgumentNullException(nameof(openMarketMenuCommandBuilder));

            _rolloverTransactionOptionFactory = rolloverTransactionOptionFactory ?? throw new ArgumentNullException(nameof(rolloverTransactionOptionFactory));

            _takeProfitTransactionOptionFactory = takeProfitTransactionOptionFactory ?? throw new ArgumentNullException(nameof(takeProfitTransactionOptionFactory));
            _marketPOCommandsHolder = marketPOCommandsHolder ?? throw new ArgumentNullException(nameof(marketPOCommandsHolder));
            _formattedDecimalFactory = formattedDecimalFactory ?? throw new ArgumentNullException(nameof(formattedDecimalFactory));
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Each assignment stores the option and raises a change notification so the bound
        /// accordion redraws with the new option.
        /// </summary>
        public ITakeProfitSelectableTransactionOption TakeProfitOption
        {
            get => _takeProfitOption;
            set
            {
                _takeProfitOption = value;
                // No equality check guards this call, so assigning the same option again still
                // notifies the view.
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Same pattern as TakeProfitOption: the setter stores the value and always raises a change
        /// notification, which the accordion bound to this property uses to redraw.
        /// </summary>
        public IAutoRolloverSelectableTransactionOption AutoRolloverOption
        {
            get => _autoRolloverOption;
            set
            {
                _autoRolloverOption = value;
                RaisePropertyChanged();
            }
        }

        public IStopLossSelectableTransactionOption StopLossOption
        {
            get => _stopLossOption;
            set
            {
                _stopLossOption = value;
                RaisePropertyChanged();
            }
        }

        public IHedgingSelectableTransactionOption HedgingOption
        {
            get => _hedgingOption;
            set
            {
                _hedgingOption = value;
                RaisePropertyChanged();
            }
        }

        #endregion

        #region Lifecycle

        /// <summary>
        /// Shows the four accordions on the first popular market's options, as a new trade would
        /// have them (none selected).
        /// </summary>
        public override async Task Initialize()
        {
            // Awaited before anything else, so the base class finishes its own initialization
            // before the market fetch and the option factories run.
            await base.Initialize();

            // Indexes the first popular market directly, so this needs the repository to return at
            // least one market; that one market is then passed to three of the four factories.
            var market = (await _marketsRepository.GetPopularMarkets()).GetMarkets()[0];

            // Assigning through the properties rather than the fields raises the notifications the
            // view needs to show each option.
            TakeProfitOption = _takeProfitTransactionOptionFactory.Create(TransactionMode.Create, market);
            AutoRolloverOption = _rolloverTransactionOptionFactory.Create(market, false);
            StopLossOption = _stopLossTransactionOptionFactory.Create(TransactionMode.Create, market);
            // Hedging gets no market, only the false flag, so it does not depend on which market
            // came first.
            HedgingOption = _factory.Create(false);
        }

        #endregion
    }
}
