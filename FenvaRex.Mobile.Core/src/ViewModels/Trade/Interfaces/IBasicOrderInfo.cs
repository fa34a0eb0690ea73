/*
 * Exposes only an integer order identifier for types that describe orders.
 */
namespace FenvaRex.Mobile.Core.ViewModels.Trade.Interfaces
{
  public interface IBasicOrderInfo
  {
    int OrderId { get; }
  }
}
