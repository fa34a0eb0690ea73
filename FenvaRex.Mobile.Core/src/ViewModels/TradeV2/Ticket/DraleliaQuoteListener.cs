using System;
using System.Collections.Concurrent;
using System.Reactive.Subjects;
using MvvmCross;

namespace FenvaRex.Mobile.Core.ViewModels.TradeV2
{
    /// <summary>
    /// A market's chart, as the ticket listens to it: the price line tapped (its index on the chart).
    /// </summary>
    public interface IDraleliaQuoteListener
    {
        IObservable<int> WhenPriceTapped();

        void OnPriceTapped(int index);
    }

    public class DraleliaQuoteListener : IDraleliaQuoteListener
    {
        private readonly Subject<int> _priceTapped = new Subject<int>();

        /// <summary>
        /// One listener per market, known by this name.
        /// </summary>
        public static string GenerateName(int marketId) => $"{nameof(DraleliaQuoteListener)}_{marketId}";

        public IObservable<int> WhenPriceTapped() => _priceTapped;

        public void OnPriceTapped(int index) => _priceTapped.OnNext(index);
    }

    /// <summary>
    /// Instances known by name: the first asked for under a name is built by the container and kept for that name.
    /// </summary>
    public static class FenvaRexKernel
    {
        private static readonly ConcurrentDictionary<(Type, string), object> Named = new ConcurrentDictionary<(Type, string), object>();

        public static T Get<T>(string name) where T : class =>
            (T)Named.GetOrAdd((typeof(T), name), _ => Mvx.IoCProvider.Resolve<T>());
    }
}
