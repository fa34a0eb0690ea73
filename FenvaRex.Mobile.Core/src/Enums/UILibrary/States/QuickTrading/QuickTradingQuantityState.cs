/*
 * Quick-trading quantity status, where Unknown is the zero default value.
 */
namespace FenvaRex.Mobile.Core.Enums.UILibrary.States.QuickTrading;

public enum QuickTradingQuantityState
{
    Unknown,
    MarketClosed,
    NoQuantity,
    QuantityFilled
}
