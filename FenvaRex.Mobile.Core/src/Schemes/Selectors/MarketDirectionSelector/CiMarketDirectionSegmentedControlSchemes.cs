/*
 * Defines preset CiMarketDirectionSegmentedControlScheme configurations for several screens. Each
 * preset is built with an object initializer, so any property it does not set keeps the default
 * that class gives it. The trade-ticket presets only swap label styles; the mini variant also
 * fixes the height at 35 and styles the market status label. KnockoutMarket changes only the
 * spread's bottom margin. The two product page presets also replace the buy and sell button color
 * maps: ProductPage uses buy and sell colors with pressed variants, while ProductPageInactive
 * paints every state with the disabled key.
 */
using System.Collections.Generic;

using FenvaRex.Mobile.Core.Enums.UILibrary.States;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.Schemes.Buttons;

namespace FenvaRex.Mobile.Core.Schemes.Selectors.MarketDirectionSelector;

/// <summary>
/// Every preset is a static readonly field, initialised once. Readonly stops the field from being
/// reassigned, but it does not stop changes to the instance or its dictionaries. A change made
/// through one caller is therefore seen by every later user of that preset.
/// </summary>
public static class CiMarketDirectionSegmentedControlSchemes
{
    /// <summary>
    /// Sets only SpreadBottomMargin to 0; labels, height and button colors come from the scheme's
    /// own defaults.
    /// </summary>
    public static readonly CiMarketDirectionSegmentedControlScheme KnockoutMarket = new CiMarketDirectionSegmentedControlScheme()
    {
        SpreadBottomMargin = 0
    };

    /// <summary>
    /// Replaces the price value, superscript, price and spread label styles. Height, margins, the
    /// market status style and the button colors stay at their defaults.
    /// </summary>
    public static readonly CiMarketDirectionSegmentedControlScheme TradeTicket = new CiMarketDirectionSegmentedControlScheme()
    {
        PriceValueLabelStyle = LabelStyle.MarketDirectionSegmentedControlTradeTicketPriceValue,
        PriceValueSuperscriptLabelStyle = LabelStyle.MarketDirectionSegmentedControlTradeTicketPriceValueSuperscript,
        PriceLabelStyle = LabelStyle.MarketDirectionSegmentedControlTradeTicketPriceLabel,
        SpreadLabelStyle = LabelStyle.MarketDirectionSegmentedControlTradeTicketSpread
    };

    /// <summary>
    /// Compact counterpart of TradeTicket with its own set of label styles and a fixed Height of
    /// 35. Unlike TradeTicket, it also sets a market status label style.
    /// </summary>
    public static readonly CiMarketDirectionSegmentedControlScheme MiniTradeTicket = new CiMarketDirectionSegmentedControlScheme()
    {
        Height = 35,
        PriceValueLabelStyle = LabelStyle.MarketDirectionSegmentedControlMiniTradeTicketPriceValue,
        PriceValueSuperscriptLabelStyle = LabelStyle.MarketDirectionSegmentedControlMiniTradeTicketPriceValueSuperscript,
        PriceLabelStyle = LabelStyle.MarketDirectionSegmentedControlMiniTradeTicketPriceLabel,
        SpreadLabelStyle = LabelStyle.MarketDirectionSegmentedControlMiniTradeTicketSpread,
        MarketStatusLabelStyle = LabelStyle.MarketDirectionSegmentedControlMiniTradeTicketMarketStatus
    };

    /// <summary>
    /// Sets the price label and value styles, but not the superscript or spread styles, and gives
    /// full five-state color maps to the buy and sell buttons. In every entry the border key equals
    /// the background key. Active and Inactive share the primary key, and ActivePressed and
    /// InactivePressed share the pressed key. On this preset a button's colors therefore depend on
    /// whether it is pressed, not on whether its direction is selected. Disabled switches to the
    /// product-page disabled key, which buy and sell share.
    /// </summary>
    public static readonly CiMarketDirectionSegmentedControlScheme ProductPage = new CiMarketDirectionSegmentedControlScheme()
    {
        PriceLabelStyle = LabelStyle.MarketDirectionSegmentedControlPriceLabelProductPage,
        PriceValueLabelStyle = LabelStyle.MarketDirectionSegmentedControlPriceValueProductPage,
        BuyButtonColorScheme = new Dictionary<DirectionSelectionButtonState, ButtonColorScheme>()
        {
            {
                DirectionSelectionButtonState.Active,
                new ButtonColorScheme() {
                    BackgroundColorKey = "buyPrimaryBackgroundColor",
                    BorderColorKey = "buyPrimaryBackgroundColor",
                }
            },
            {
                DirectionSelectionButtonState.ActivePressed,
                new ButtonColorScheme() {
                    BackgroundColorKey = "buyPrimaryPressedBackgroundColor",
                    BorderColorKey = "buyPrimaryPressedBackgroundColor",
                }
            },
            {
                DirectionSelectionButtonState.Inactive,
                new ButtonColorScheme() {
                    BackgroundColorKey = "buyPrimaryBackgroundColor",
                    BorderColorKey = "buyPrimaryBackgroundColor",
                }
            },
            {
                DirectionSelectionButtonState.InactivePressed,
                new ButtonColorScheme() {
                    BackgroundColorKey = "buyPrimaryPressedBackgroundColor",
                    BorderColorKey = "buyPrimaryPressedBackgroundColor",
                }
            },
            {
                DirectionSelectionButtonState.Disabled,
                new ButtonColorScheme() {
                    BackgroundColorKey = "productPageDirectionButtonDisabledBackgroundColor",
                    BorderColorKey = "productPageDirectionButtonDisabledBackgroundColor",
                }
            },
        },
        SellButtonColorScheme = new Dictionary<DirectionSelectionButtonState, ButtonColorScheme>()
        {
            {
                DirectionSelectionButtonState.Active,
                new ButtonColorScheme() {
                    BackgroundColorKey = "sellPrimaryBackgroundColor",
                    BorderColorKey = "sellPrimaryBackgroundColor",
                }
            },
            {
                DirectionSelectionButtonState.ActivePressed,
                new ButtonColorScheme() {
                    BackgroundColorKey = "sellPrimaryPressedBackgroundColor",
                    BorderColorKey = "sellPrimaryPressedBackgroundColor",
                }
            },
            {
                DirectionSelectionButtonState.Inactive,
                new ButtonColorScheme() {
                    BackgroundColorKey = "sellPrimaryBackgroundColor",
                    BorderColorKey = "sellPrimaryBackgroundColor",
                }
            },
            {
                DirectionSelectionButtonState.InactivePressed,
                new ButtonColorScheme() {
                    BackgroundColorKey = "sellPrimaryPressedBackgroundColor",
                    BorderColorKey = "sellPrimaryPressedBackgroundColor",
                }
            },
            {
                DirectionSelectionButtonState.Disabled,
                new ButtonColorScheme() {
                    BackgroundColorKey = "productPageDirectionButtonDisabledBackgroundColor",
                    BorderColorKey = "productPageDirectionButtonDisabledBackgroundColor",
                }
            },
        }
    };

    /// <summary>
    /// Uses the inactive variants of the product page label styles. Both button maps give all five
    /// states the same disabled key for background and border, so neither button's colors change
    /// when it is selected, pressed or disabled. Each state still gets its own ButtonColorScheme
    /// instance, so editing one entry leaves the others unchanged.
    /// </summary>
    public static readonly CiMarketDirectionSegmentedControlScheme ProductPageInactive = new CiMarketDirectionSegmentedControlScheme()
    {
        PriceLabelStyle = LabelStyle.MarketDirectionSegmentedControlPriceLabelProductPageInactive,
        PriceValueLabelStyle = LabelStyle.MarketDirectionSegmentedControlPriceValueProductPageInactive,
        BuyButtonColorScheme = new Dictionary<DirectionSelectionButtonState, ButtonColorScheme>()
        {
            {
                DirectionSelectionButtonState.Active,
                new ButtonColorScheme() {
                    BackgroundColorKey = "productPageDirectionButtonDisabledBackgroundColor",
                    BorderColorKey = "productPageDirectionButtonDisabledBackgroundColor",
                }
            },
            {
                DirectionSelectionButtonState.ActivePressed,
                new ButtonColorScheme() {
                    BackgroundColorKey = "productPageDirectionButtonDisabledBackgroundColor",
                    BorderColorKey = "productPageDirectionButtonDisabledBackgroundColor",
                }
            },
            {
                DirectionSelectionButtonState.Inactive,
                new ButtonColorScheme() {
                    BackgroundColorKey = "productPageDirectionButtonDisabledBackgroundColor",
                    BorderColorKey = "productPageDirectionButtonDisabledBackgroundColor",
                }
            },
            {
                DirectionSelectionButtonState.InactivePressed,
                new ButtonColorScheme() {
                    BackgroundColorKey = "productPageDirectionButtonDisabledBackgroundColor",
                    BorderColorKey = "productPageDirectionButtonDisabledBackgroundColor",
                }
            },
            {
                DirectionSelectionButtonState.Disabled,
                new ButtonColorScheme() {
                    BackgroundColorKey = "productPageDirectionButtonDisabledBackgroundColor",
                    BorderColorKey = "productPageDirectionButtonDisabledBackgroundColor",
                }
            },
        },
        SellButtonColorScheme = new Dictionary<DirectionSelectionButtonState, ButtonColorScheme>()
        {
            {
                DirectionSelectionButtonState.Active,
                new ButtonColorScheme() {
                    BackgroundColorKey = "productPageDirectionButtonDisabledBackgroundColor",
                    BorderColorKey = "productPageDirectionButtonDisabledBackgroundColor",
                }
            },
            {
                DirectionSelectionButtonState.ActivePressed,
                new ButtonColorScheme() {
                    BackgroundColorKey = "productPageDirectionButtonDisabledBackgroundColor",
                    BorderColorKey = "productPageDirectionButtonDisabledBackgroundColor",
                }
            },
            {
                DirectionSelectionButtonState.Inactive,
                new ButtonColorScheme() {
                    BackgroundColorKey = "productPageDirectionButtonDisabledBackgroundColor",
                    BorderColorKey = "productPageDirectionButtonDisabledBackgroundColor",
                }
            },
            {
                DirectionSelectionButtonState.InactivePressed,
                new ButtonColorScheme() {
                    BackgroundColorKey = "productPageDirectionButtonDisabledBackgroundColor",
                    BorderColorKey = "productPageDirectionButtonDisabledBackgroundColor",
                }
            },
            {
                DirectionSelectionButtonState.Disabled,
                new ButtonColorScheme() {
                    BackgroundColorKey = "productPageDirectionButtonDisabledBackgroundColor",
                    BorderColorKey = "productPageDirectionButtonDisabledBackgroundColor",
                }
            },
        },
    };
}
