/*
 * Banner looks: alert or error, each also with a mini-trade variant.
 */
namespace FenvaRex.Mobile.Core.Enums.UILibrary.Styles;

public enum BannerStyle
{
    Alert,
    Error,
    MiniTradeAlert,
    MiniTradeError
}
