using System.Collections.Concurrent;
using System.Collections.Generic;
using FenvaRex.Domain.Services.Interfaces;

namespace FenvaRex.Domain.Services
{
    /// <summary>
    /// Caches currency symbols by ISO code. Subclasses resolve a missing code and add it to the
    /// cache.
    /// </summary>
    public abstract class CurrencySymbolServiceBase : ICurrencySymbolService
    {
        protected const string UsdIsoCode = "USD";

        /// <summary>
        /// A concurrent dictionary lets lookups run from several threads.
        /// </summary>
        protected readonly ConcurrentDictionary<string, string> SymbolDictionary;

        private readonly object _lock;

        private IDictionary<string, string> _shortSymbolDictionary;

        protected abstract string AddAndReturnSymbol(string isoCode);

        public void Clear()
        {
        }

        protected CurrencySymbolServiceBase()
        {
            SymbolDictionary = new ConcurrentDictionary<string, string>();
            _lock = new object();
        }
    }
}
