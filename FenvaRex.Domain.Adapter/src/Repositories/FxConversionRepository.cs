/*
 * Gives the conversion rate between two currency ids from the rates held by a rates refresher,
 * with no request of its own. The same currency always converts at 1. A directly quoted pair gives
 * its offer for a buy and its bid for a sell. Otherwise the reverse pair is inverted, using the
 * opposite side.
 */
using FenvaRex.Domain.Adapter.Repositories;
using FenvaRex.Domain.Exceptions;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Adapter.Service.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using MapsterMapper;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Request;
using System.Linq;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Enums;
using SOLRIRO.FenvaRex.Endpoints.AccountInformation;
using SOLRIRO.FenvaRex.Endpoints.AccountInformation.DTO.Response;
using FenvaRex.Domain.Factories.Interfaces;

namespace FenvaRex.Domain.Adapter.Repositories
{
    [SingleInstanceIoCRegistration]
    public class FxConversionRepository : IFxConversionRepository
    {
        private readonly IFxCurrencyRatesRefresher _fxCurrencyRatesRefresher;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public FxConversionRepository(IFxCurrencyRatesRefresher fxCurrencyRatesRefresher)
        {
            _fxCurrencyRatesRefresher = fxCurrencyRatesRefresher;
        }

        /// <summary>
        /// A buy converts at the offer and a sell at the bid; a pair quoted the other way round is
        /// inverted; null when no rate is held for the pair.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public decimal? Find(int fromCurrencyId, int toCurrencyId, Direction direction)
        {
            if (fromCurrencyId == toCurrencyId)
                return 1m;

            // Read once into a local, so both searches look at the same collection; a null
            // collection makes both searches yield null.
            var rates = _fxCurrencyRatesRefresher.Rates;
            var rate = rates?.FirstOrDefault(r => r.FromCurrencyId == fromCurrencyId && r.ToCurrencyId == toCurrencyId);
            if (rate != null)
                return direction == Direction.Buy ? rate.Offer : rate.Bid;

            var inverse = rates?.FirstOrDefault(r => r.FromCurrencyId == toCurrencyId && r.ToCurrencyId == fromCurrencyId);
            // Sides swap when inverting, e.g. a reverse pair with bid 1.25 and offer 1.30 gives a
            // buy rate of 1 / 1.25 = 0.8.
            var inverseValue = inverse == null ? null : direction == Direction.Buy ? inverse.Bid : inverse.Offer;
            // A missing or zero inverse side makes the lifted comparison false, so null is
            // returned instead of dividing by zero.
            return inverseValue > 0 ? 1m / inverseValue : null;
        }
    }
}
