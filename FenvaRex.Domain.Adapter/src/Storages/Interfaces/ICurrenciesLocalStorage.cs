/*
 * Declares local storage for the currency lookup list, which is replaced whole, cleared or read
 * back in full.
 */
using FenvaRex.Domain.Adapter.Storages.Interfaces;
using SOLRIRO.FenvaRex.Endpoints.Messages.DTO;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace FenvaRex.Domain.Adapter.Storages.Interfaces
{
    public interface ICurrenciesLocalStorage
    {
        void Replace(IList<ApiLookupDTO> currencies);
        void Clear();

        IList<ApiLookupDTO> GetAll();
    }
}
