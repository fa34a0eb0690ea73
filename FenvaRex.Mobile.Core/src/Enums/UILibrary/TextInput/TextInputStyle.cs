/*
 * Enumerates four text input styles; Normal is the zero default.
 */
namespace FenvaRex.Mobile.Core.Enums.UILibrary.TextInput;

public enum TextInputStyle
{
    Normal,
    ProfitLoss,
    QuickTradeQuantity,
    LoginAndTips
}
