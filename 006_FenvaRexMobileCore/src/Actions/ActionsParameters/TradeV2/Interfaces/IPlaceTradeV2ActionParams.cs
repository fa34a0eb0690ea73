namespace FenvaRex.Mobile.Core.Actions.ActionsParameters.TradeV2.Interfaces
{
    /// <summary>
    /// A V2 trade (a market order) placed from the ticket.
    /// </summary>
    public interface IPlaceTradeV2ActionParams : IPlaceOrderV2ActionParamsBase
    {
    }
}
