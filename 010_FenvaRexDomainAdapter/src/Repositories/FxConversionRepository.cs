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
using System.Runtime.CompilerServices;
using SOLRIRO.FenvaRex.Endpoints.AccountInformation;
using SOLRIRO.FenvaRex.Endpoints.AccountInformation.DTO.Response;
using FenvaRex.Domain.Factories.Interfaces;

namespace FenvaRex.Domain.Adapter.Repositories
{
    /// <summary>
    /// Registered as a single instance holding only the FX rates refresher handed in by the
    /// container.
    /// </summary>
    [SingleInstanceIoCRegistration]
    public class FxConversionRepository : IFxConversionRepository
    {
        private readonly IFxCurrencyRatesRefresher _fxCurrencyRatesRefresher;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public FxConversionRepository(IFxCurrencyRatesRefresher fxCurrencyRatesRefresher)
        {
            // The refresher is kept as given; this repository does not create or own it.
            _fxCurrencyRatesRefresher = fxCurrencyRatesRefresher;
        }
    }
}
