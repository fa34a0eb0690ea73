/*
 * Keeps the culture lookup list in memory: Replace swaps in a whole new set, GetAll hands out a
 * copy, and Clear empties it.
 */
using SOLRIRO.FenvaRex.Endpoints.Messages.DTO;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Adapter.Storages.Interfaces;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.Core.Storage.Local
{
    [SingleInstanceIoCRegistration]
    public class CulturesLocalStorage : ICulturesLocalStorage
    {
        private readonly List<ApiCultureLookupDTO> _cultures = new List<ApiCultureLookupDTO>();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Replace(IList<ApiCultureLookupDTO> cultures)
        {
            // Cleared first, so if AddRange throws on a null argument the store is left empty.
            _cultures.Clear();
            _cultures.AddRange(cultures);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IList<ApiCultureLookupDTO> GetAll() => _cultures.ToList();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Clear()
        {
            _cultures.Clear();
        }
    }
}
