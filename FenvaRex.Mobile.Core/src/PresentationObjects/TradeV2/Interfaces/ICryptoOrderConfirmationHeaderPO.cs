/*
 * Read-only header values for a crypto order confirmation: when the order last changed, its id and
 * the trading account code, all as strings.
 */
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Domain.Models.Interfaces;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Interfaces
{
    public interface ICryptoOrderConfirmationHeaderPO : IPOBase
    {
        /// <summary>
        /// Already a string, so the implementation fixes the date format, not the view.
        /// </summary>
        string LastChangedDateTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        string OrderId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        string CurrentTradingAccountCode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
    }
}
