/*
 * Adds an order price to the amount contract: the nullable price and its error, the market's
 * precision, the market itself, and a State value.
 */
#region Using Directives

using System.Runtime.CompilerServices;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Enums;

#endregion

namespace FenvaRex.Mobile.Core.PresentationObjects.Orders
{
    public interface IAmountPriceTransactionOptionPO : IAmountPOBase, IConditionalAmountTextLabelHolder
    {
        decimal? OrderPrice
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
            
        string OrderPriceError
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        /// <summary>
        /// MarketPrecision is a separate int from the base QuantityDecimalPlaces, so price and
        /// quantity can carry different numbers of decimals.
        /// </summary>
        int MarketPrecision
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        IMarket Market
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
        
        State State
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
    }
}
