/*
 * Abstract base that decides whether an order operation needs a confirmation step by reading a
 * boolean client preference. Each subclass supplies only the preference key.
 */
using FenvaRex.Domain.Repositories.Interfaces;
using System.Diagnostics.CodeAnalysis;
using FenvaRex.Mobile.Core.Services.TradeV2.OperationConfirmations.Interfaces;
using FenvaRex.Mobile.Core.Constants;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Services.TradeV2.OperationConfirmations.Base
{
    public abstract class OrderV2OperationConfirmationServiceBase : IOrderV2OperationConfirmationService
    {
        private readonly IClientPreferencesRepository _clientPreferencesRepository;

        /// <summary>
        /// Read on every ShouldAskConfirmation call, so a subclass may return a different key per
        /// instance.
        /// </summary>
        protected abstract string ConfirmationClientPreferencesKey { get; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected OrderV2OperationConfirmationServiceBase(IClientPreferencesRepository clientPreferencesRepository)
        {
            // The only dependency. The answer is never cached, so a changed preference takes
            // effect on the next call.
            _clientPreferencesRepository = clientPreferencesRepository;
        }

        /// <summary>
        /// The client's stored preference under the subclass's key.
        /// </summary>
        public async Task<bool> ShouldAskConfirmation() =>
            (await _clientPreferencesRepository.Get<bool>(ConfirmationClientPreferencesKey).ConfigureAwait(false)).Value;
    }
}
