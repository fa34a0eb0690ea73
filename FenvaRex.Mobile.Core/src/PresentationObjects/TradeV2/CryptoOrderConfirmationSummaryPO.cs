/*
 * Carries the market, direction, original quantity and trigger price of a crypto order for its
 * confirmation summary. The constructor sets all four once, and they are only read through getters
 * afterwards.
 */
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Interfaces;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.PresentationObjects.TradeV2
{
    public class CryptoOrderConfirmationSummaryPO : POBase, ICryptoOrderConfirmationSummaryPO
    {
        private readonly IMarket market;
        private readonly Direction direction;
        private readonly decimal originalQuantity;
        private readonly decimal triggerPrice;

        /// <summary>
        /// Values are stored exactly as given, with no checks. A null market, a zero quantity or a
        /// zero trigger price pass straight through to the getters.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public CryptoOrderConfirmationSummaryPO(IMarket market, Direction direction, decimal originalQuantity, decimal triggerPrice)
        {
            this.market = market;
            this.direction = direction;
            this.originalQuantity = originalQuantity;
            this.triggerPrice = triggerPrice;
        }

        public IMarket Market { [MethodImpl(MethodImplOptions.NoInlining)] get => market; }

        public Direction Direction { [MethodImpl(MethodImplOptions.NoInlining)] get => direction; }

        public decimal OriginalQuantity { [MethodImpl(MethodImplOptions.NoInlining)] get => originalQuantity; }

        public decimal TriggerPrice { [MethodImpl(MethodImplOptions.NoInlining)] get => triggerPrice; }
    }
}
