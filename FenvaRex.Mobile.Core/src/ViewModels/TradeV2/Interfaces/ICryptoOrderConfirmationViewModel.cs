/*
 * Exposes a disclosure as an HTML string for the crypto order confirmation.
 */
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Mobile.Core.ViewModels.TradeV2.Interfaces
{
  public interface ICryptoOrderConfirmationViewModel
  {
    string ZeroHashDisclosureHtml { get; }
  }
}
