/*
 * Points the base class's shared confirmation check at the cash equity preference, so
 * ShouldAskConfirmation reads the client's stored flag under ConfirmationCashEquityOrdersKey. The
 * class is partial and also keeps an extended navigation service.
 */
using SOLRIRO.FenvaRex.Common;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Services.TradeV2.OperationConfirmations.Base;
using FenvaRex.Domain.Models.Interfaces.OrderRequestsV2;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Services.TradeV2.OperationConfirmations.Interfaces;
using FenvaRex.Mobile.Core.Services.Navigation.Interfaces;
using FenvaRex.Mobile.Core.Constants;
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;

namespace FenvaRex.Mobile.Core.Services.TradeV2.OperationConfirmations
{
    public partial class CashEquityOperationConfirmationService : OrderV2OperationConfirmationServiceBase, ICashEquityOperationConfirmationService
    {
        /// <summary>
        /// Readonly, so it can be assigned only during construction.
        /// </summary>
        private readonly IExtendedMvxNavigationService _navigationService;

        /// <summary>
        /// Points the shared confirmation check at the cash equity preference, keeping it apart
        /// from other order kinds.
        /// </summary>
        protected override string ConfirmationClientPreferencesKey
        {
            // The getter returns a constant, so every ShouldAskConfirmation call reads the same
            // key.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => ClientPreferenceKeys.ConfirmationCashEquityOrdersKey;
        }
    }
}
