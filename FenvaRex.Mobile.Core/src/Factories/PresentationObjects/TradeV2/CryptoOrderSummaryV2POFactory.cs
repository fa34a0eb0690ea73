/*
 * Makes crypto order-summary presentation objects. Each Create asks the summary calculator for its
 * empty summary and pairs it with the localization provider, which goes to the presentation object
 * as is.
 */
using FenvaRex.Domain.Calculators.Interfaces;
using FenvaRex.Mobile.Core.Factories.PresentationObjects.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.TradeV2;
using FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Utilities.Extensions;
using SOLRIRO.FenvaRex.Common;
using System.Runtime.CompilerServices;
using Humanizer;

namespace FenvaRex.Mobile.Core.Factories.PresentationObjects.TradeV2
{
    public class CryptoOrderSummaryV2POFactory : ICryptoOrderSummaryV2POFactory
    {
        /// <summary>
        /// This is the source of the starting summary; only GetEmptyOrderSummary is called on it
        /// here.
        /// </summary>
        private readonly ICryptoOrderSummaryV2Calculator _orderSummaryCalculator;
        /// <summary>
        /// Handed on unchanged to every presentation object this factory builds.
        /// </summary>
        private readonly ILocalizationProvider _localizationProvider;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CryptoOrderSummaryV2POFactory(
            ICryptoOrderSummaryV2Calculator orderSummaryCalculator,
            ILocalizationProvider localizationProvider)
        {
            _orderSummaryCalculator = orderSummaryCalculator;
            _localizationProvider = localizationProvider;
        }

        /// <summary>
        /// A summary that starts empty (no order sized yet).
        /// </summary>
        public ICryptoOrderSummaryV2PO Create() =>
            new CryptoOrderSummaryV2PO(_orderSummaryCalculator.GetEmptyOrderSummary(), _localizationProvider);
    }
}
