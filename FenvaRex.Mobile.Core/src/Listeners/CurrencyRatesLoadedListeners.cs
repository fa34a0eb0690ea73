using System.Collections.Generic;

namespace FenvaRex.Mobile.Core.Listeners
{
    /// <summary>
    /// The screens waiting for the currency rates to load; each is told once and dropped.
    /// </summary>
    public static class CurrencyRatesLoadedListeners
    {
        private static readonly HashSet<ICurrencyRatesLoadedListener> Listeners = new HashSet<ICurrencyRatesLoadedListener>();

        public static void Add(ICurrencyRatesLoadedListener listener)
        {
            lock (Listeners)
                Listeners.Add(listener);
        }

        public static void Remove(ICurrencyRatesLoadedListener listener)
        {
            lock (Listeners)
                Listeners.Remove(listener);
        }
    }
}
