/*
 * Describes market order entry. CurrentSegment, the only settable member, picks the
 * MarketOrderQuantityType. The quantity input has an error, decimal places, a placeholder and a
 * hint. A flag tells whether trading by value is offered, and a dictionary maps segment values to
 * text.
 */
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Enums;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Interfaces
{
    public interface ITradeTicketMarketOrderPO : ITradeTicketOrderTypePOBase
    {
        MarketOrderQuantityType CurrentSegment
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        string QuantityError
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        /// <summary>
        /// An int count of decimal places for the quantity input. Nothing here bounds it.
        /// </summary>
        int QuantityDecimalPlaces
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        string QuantityPlaceholder
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        string QuantityHint
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        bool IsTradeByValueAvailable
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        /// <summary>
        /// Keys are typed as Enum, not MarketOrderQuantityType, so a lookup with CurrentSegment
        /// boxes it to Enum, and values of any enum type could be stored as keys.
        /// </summary>
        Dictionary<Enum, string> MarketOrderQuantityTypeDictionary
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
    }
}
