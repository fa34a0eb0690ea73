/*
 * Contract for a compact trade ticket that combines the trade ticket, add-funds, chart, success
 * and failure members and can reset its values. It holds a confirmation view model that
 * CreateConfirmationViewModel builds from confirmation parameters, and it reports whether a trade
 * quote is running or the transaction has failed.
 */
using System;
using System.Collections.Generic;
using FenvaRex.Domain.Models.Interfaces.Base;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.Property.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.Core.ViewModels.Charts.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Trade.Base;
using FenvaRex.Mobile.Core.ViewModels.Trade.Interfaces;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.ViewModels.Interfaces
{
    public interface IMiniTradeTicketViewModel : ITradeTicketViewModelBase, IAddFundsViewModel, ITransactionFailureProperties,
        ISuccessfulTransactionProperties, IViewModelBase<ITransactionPrepareParams>, IChartContainerViewModelBase, IAdvancedTicketStateHolder,
        IResettableViewModel
    {
        /// <summary>
        /// Keys are typed as the base Enum, so values from different enum types can sit in one
        /// dictionary, each mapped to its string.
        /// </summary>
        Dictionary<Enum, string> TransactionGeneralTypeEnum { get; }

        IMiniConfirmationViewModel MiniTradeTicketConfirmationViewModel { get; set; }

        IMvxCommand PerformInsteadOfCloseCommand { get; set; }

        /// <summary>
        /// The segment (trade or order) the ticket is on.
        /// </summary>
        TransactionGeneralType CurrentSegment { get; set; }

        bool TradeQuoteInProgress { get; }

        bool HasTransactionFailed { get; }

        /// <summary>
        /// The constraints only allow confirmation view models that implement
        /// IMiniConfirmationViewModel and parameters that implement ITransactionResultBase, so
        /// other pairs do not compile.
        /// </summary>
        void CreateConfirmationViewModel<TViewModel, TParam>(ITradeConfirmationPrepareParams<TParam> confirmationPrepareParams)
            where TViewModel : IMiniConfirmationViewModel where TParam : ITransactionResultBase;
    }
}
