/*
 * default(DialogStyle) is YesNo, not Default, which is explicitly 100.
 */
namespace FenvaRex.Mobile.Core.Enums.UILibrary.Styles;

public enum DialogStyle
{
    YesNo,
    Information,
    QuickTradingConfirmation,
    OrderDeletion,
    Default = 100,
}
