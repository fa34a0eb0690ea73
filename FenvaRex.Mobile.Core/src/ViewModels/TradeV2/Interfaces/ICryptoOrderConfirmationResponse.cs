/*
 * Extends the V2 order placement response with a market and the current trading account code.
 */
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Services.TradeV2.DataServices;

namespace FenvaRex.Mobile.Core.ViewModels.TradeV2.Interfaces
{
  public interface ICryptoOrderConfirmationResponse : IPlaceOrderV2Response, IMarketHolder
  {
    string CurrentTradingAccountCode { get; }
  }
}
