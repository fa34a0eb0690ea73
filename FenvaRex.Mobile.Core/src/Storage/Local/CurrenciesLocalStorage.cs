/*
 * Keeps the currency lookup list in memory; Replace swaps it as a whole and Clear empties it.
 */
using SOLRIRO.FenvaRex.Endpoints.Messages.DTO;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Adapter.Storages.Interfaces;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.Core.Storage.Local
{
    [SingleInstanceIoCRegistration]
    public class CurrenciesLocalStorage : ICurrenciesLocalStorage
    {
        private readonly List<ApiLookupDTO> _currencies = new List<ApiLookupDTO>();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Replace(IList<ApiLookupDTO> currencies)
        {
            _currencies.Clear();
            _currencies.AddRange(currencies);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Clear()
        {
            _currencies.Clear();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IList<ApiLookupDTO> GetAll() => _currencies;
    }
}
