/*
 * Stores culture lookup DTOs locally through three operations: replacing the list, reading all
 * entries, and clearing.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using SOLRIRO.FenvaRex.Endpoints.Messages.DTO;

namespace FenvaRex.Domain.Adapter.Storages.Interfaces
{
    public interface ICulturesLocalStorage
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        void Replace(IList<ApiCultureLookupDTO> cultures);
        [MethodImpl(MethodImplOptions.NoInlining)]
        IList<ApiCultureLookupDTO> GetAll();
        [MethodImpl(MethodImplOptions.NoInlining)]
        void Clear();
    }
}
