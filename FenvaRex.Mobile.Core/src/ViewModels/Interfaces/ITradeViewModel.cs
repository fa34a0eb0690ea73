/*
 * Declares the full contract of the trade view model. It builds on ITransactionViewModelBase and
 * adds rollover and knockout options, quote state, an associated-positions object and the client
 * account. It also adds read-only flags for application lurking state and the user's markets.
 */
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Interfaces;
using FenvaRex.Mobile.Core.Options.Interfaces;
using FenvaRex.Mobile.Core.Property.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Domain.Interfaces.Validators;
using FluentValidation.Results;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Knockouts.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Core.PresentationObjects.Positions.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.SmartSignals.Interfaces;
using ITransactionProperties = FenvaRex.Domain.Interfaces.Validators.ITransactionProperties;

namespace FenvaRex.Mobile.Core.ViewModels.Interfaces
{
    /// <summary>
    /// All but the last three listed interfaces already come through ITransactionViewModelBase, so
    /// listing them again adds no members.
    /// </summary>
    public interface ITradeViewModel : ITransactionViewModelBase, IResettableViewModel,
        IOrderStateHolder, ITransactionPropertiesWithStopLoss, ITradeValidationProperties, ITransactionLimitOptionsProperties,
        ITransactionSourceProperties, ITradeSimulationFormattedValues, IAssociatedStopLimitHolderProperties, INfaUserTransactionProperties,
        IQuoteProperties
    {
        IAutoRolloverSelectableTransactionOption AutoRolloverOption { get; }
        bool IsNfaUser { get; }
        IAssociatedPositionsPO AssociatedPositionsPO { get; set; }
        IKnockoutTransactionOption KnockoutTransactionOption { get; }
        /// <summary>
        /// Callers may replace the chosen knockout level, while KnockoutTransactionOption itself is
        /// only read.
        /// </summary>
        IKnockoutLevelPO SelectedKnockoutLevel { get; set; }

        void CancelQuoteWithSnackbar();

        void ResetTradeOptionsMarket();

        IMvxAsyncCommand QuantityErrorTappedCommand { get; }

        decimal? StakeValue { get; }

        /// <summary>
        /// The full namespace names the domain QuoteChange type directly, because no using brings
        /// that namespace in.
        /// </summary>
        FenvaRex.Domain.ChangesNotifications.QuoteChange Quote { get; set; }

        bool HasLastUpdateException { get; set; }

        IClientAccountViewModel ClientAccountViewModel { get; }

        /// <summary>
        /// The state the trade's chart position is drawn in: the app's lurking state now and when the
        /// chart was last prepared, the user's markets, and whether default close-order flags are made.
        /// </summary>
        bool IsApplicationLurking { get; }
        /// <summary>
        /// Read with IsApplicationLurking, this lets a caller compare the current lurking state
        /// with the earlier one. Both are read-only.
        /// </summary>
        bool WasApplicationLurking { get; }
        /// <summary>
        /// Both System.Collections.Generic and the domain model interfaces are written out in full,
        /// because neither namespace is imported in this file.
        /// </summary>
        System.Collections.Generic.IList<FenvaRex.Domain.Models.Interfaces.IMarket> CurrentUserMarkets { get; }
        bool AreDefaultOrderFlagsMade { get; }
    }
}
