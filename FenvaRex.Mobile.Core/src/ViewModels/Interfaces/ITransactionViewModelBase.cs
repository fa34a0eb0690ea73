/*
 * Declares the contract shared by transaction view models. It covers navigation with trade-order
 * prepare parameters, validation errors and quantity messages, a place-transaction command,
 * simulation triggering and placeholders, and a bindable list of transaction options. The
 * simulation, default-quantity and post-success members return tasks so a caller can await them.
 */
using System.Collections.Generic;
using MvvmCross.ViewModels;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Interfaces;
using FenvaRex.Mobile.Core.Options.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Core.Property.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Domain.Interfaces.Validators;
using FluentValidation.Results;
using MvvmCross.Commands;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.PresentationObjects.SmartSignals.Interfaces;

namespace FenvaRex.Mobile.Core.ViewModels.Interfaces
{
    /// <summary>
    /// The generic IViewModelBase argument fixes the navigation parameter type to
    /// ITradeOrderPrepareParams for every implementer.
    /// </summary>
    public interface ITransactionViewModelBase : IResettableViewModel, IOrderStateHolder, ITransactionPropertiesWithStopLoss,
        ITradeValidationProperties, ITransactionLimitOptionsProperties, IViewModelBase<NavigationParams.Interfaces.ITradeOrderPrepareParams>,
        IAdvancedTicketStateHolder, ITransactionSourceProperties, ITradeSimulationFormattedValues, ISimulationTradeValidationProperties
    {
        bool CanTrade { get; }

        /// <summary>
        /// These are FluentValidation failures. QuantityError, QuantityMessage and QuantityHasError
        /// expose quantity state separately as strings and a flag.
        /// </summary>
        IList<ValidationFailure> Errors { get; }

        IMarketPO MarketPO { get; }

        IMvxCommand PlaceTransactionCommand { get; }

        bool IsSimulationVisible { get; }

        IToleranceSelectableTransactionOption ToleranceOption { get; }

        IHedgingSelectableTransactionOption HedgingOption { get; }

        /// <summary>
        /// Takes an already formatted string, so the implementer shows it as given rather than
        /// formatting a number.
        /// </summary>
        void SetPipPointOnSimulationFail(string pipPointFormatted);

        void SetSimulationPlaceholders();

        bool IsVisible { get; set; }

        string Hint { get; set; }

        string QuantityError { get; }

        string QuantityMessage { get; }

        bool QuantityHasError { get; }

        /// <summary>
        /// Elements are only known as IBindableBase, so the list can hold option objects of
        /// different types side by side.
        /// </summary>
        ICiObservableCollection<IBindableBase> TransactionOptions { get; }

        int QuantityDecimalPlaces { get; }

        bool AmountFocused { get; set; }

        int MarketPrecision { get; }

        ITradeTicketViewModelBase TradeTicket { get; set; }

        ISmartSignalPO Signal { get; }

        /// <summary>
        /// The bool result reports the outcome of the attempt to the awaiting caller.
        /// </summary>
        Task<bool> TryTriggerSimulation();

        /// <summary>
        /// causedByReset defaults to false, so a caller that omits it is treated as not acting for
        /// a reset.
        /// </summary>
        Task TrySetDefaultQuantity(bool causedByReset = false);

        string MinimumMessage { get; set; }

        bool IsPriceAdjusted { get; }

        Task OnSuccessfulTransaction();

        /// <summary>
        /// The market data the screen takes its values from; its value source is the transaction's source.
        /// </summary>
        Base.TransactionMarketDataField MarketDataField { get; }

        /// <summary>
        /// Shows the values the screen now has.
        /// </summary>
        void UpdateEditingControl();
    }
}
