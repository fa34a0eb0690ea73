/*
 * Holds the layout sizes, label styles and per-state colour names for a two-sided buy/sell
 * direction selector. Each instance builds its own pair of dictionaries. Each one maps a
 * DirectionSelectionButtonState to a ButtonColorScheme of background and border colour names, one
 * for the buy side and one for the sell side. The two maps differ only in Active and
 * ActivePressed, so the two sides look alike in every other state.
 */
using FenvaRex.Mobile.Core.Enums.UILibrary.States;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.Schemes.Buttons;

namespace FenvaRex.Mobile.Core.Schemes.Selectors.MarketDirectionSelector;

public class CiMarketDirectionSegmentedControlScheme
{
    public LabelStyle PriceValueLabelStyle { get; set; } = LabelStyle.MarketDirectionSegmentedControlPriceValue;
    public LabelStyle PriceValueSuperscriptLabelStyle { get; set; } = LabelStyle.MarketDirectionSegmentedControlPriceValueSuperscript;
    public LabelStyle PriceLabelStyle { get; set; } = LabelStyle.MarketDirectionSegmentedControlPriceLabel;
    public LabelStyle SpreadLabelStyle { get; set; } = LabelStyle.MarketDirectionSegmentedControlSpread;
    public LabelStyle MarketStatusLabelStyle { get; set; } = LabelStyle.MarketDirectionSegmentedControlMarketStatus;
    /// <summary>
    /// Has no initializer, so it stays 0 unless a caller sets it; the other sizes default to 4, 48
    /// and 18.
    /// </summary>
    public int SpreadBottomMargin { get; set; }
    public int CornerRadius { get; set; } = 4;
    public int Height { get; set; } = 48;
    public int MarketStatusHeight { get; set; } = 18;

    /// <summary>
    /// These three are readonly instance fields, so unlike the properties above they can't be
    /// changed after construction; the two colour names match the Inactive entry of both
    /// dictionaries below.
    /// </summary>
    public readonly string DefaultBackgroundColor = "directionButtonInactiveBackgroundColor";
    public readonly string DefaultBorderColor = "directionSelectionBorderColor";
    public readonly int DefaultBorderWidth = 1;

    /// <summary>
    /// A fresh dictionary is built for every instance, so editing one scheme's map doesn't touch
    /// another's. In Active and ActivePressed the border uses the same colour name as the
    /// background, so no separate border colour shows. Indexing a state that has no entry here
    /// throws KeyNotFoundException; TryGetValue avoids that.
    /// </summary>
    public Dictionary<DirectionSelectionButtonState, ButtonColorScheme> BuyButtonColorScheme = new()
    {
        {
            DirectionSelectionButtonState.Active, new ButtonColorScheme()
            {
                BackgroundColorKey = "buyPrimaryBackgroundColor",
                BorderColorKey = "buyPrimaryBackgroundColor",
            }
        },
        {
            DirectionSelectionButtonState.ActivePressed, new ButtonColorScheme()
            {
                BackgroundColorKey = "buyPrimaryPressedBackgroundColor",
                BorderColorKey = "buyPrimaryPressedBackgroundColor"
            }
        },
        {
            DirectionSelectionButtonState.Inactive, new ButtonColorScheme()
            {
                BackgroundColorKey = "directionButtonInactiveBackgroundColor",
                BorderColorKey = "directionSelectionBorderColor"
            }
        },
        {
            DirectionSelectionButtonState.InactivePressed, new ButtonColorScheme()
            {
                BackgroundColorKey = "directionButtonInactivePressedBackgroundColor",
                BorderColorKey = "directionSelectionBorderColor"
            }
        },
        {
            DirectionSelectionButtonState.Disabled, new ButtonColorScheme()
            {
                BackgroundColorKey = "directionButtonDisabledBackgroundColor",
                BorderColorKey = "directionButtonDisabledBackgroundColor"
            }
        }
    };

    /// <summary>
    /// Holds the same five states as BuyButtonColorScheme. Only Active and ActivePressed differ,
    /// using sell colour names in place of buy ones, while Inactive, InactivePressed and Disabled
    /// are the same as in the buy map.
    /// </summary>
    public Dictionary<DirectionSelectionButtonState, ButtonColorScheme> SellButtonColorScheme =
        new()
        {
            {
                DirectionSelectionButtonState.Active, new ButtonColorScheme()
                {
                    BackgroundColorKey = "sellPrimaryBackgroundColor",
                    BorderColorKey = "sellPrimaryBackgroundColor"
                }
            },
            {
                DirectionSelectionButtonState.ActivePressed, new ButtonColorScheme()
                {
                    BackgroundColorKey = "sellPrimaryPressedBackgroundColor",
                    BorderColorKey = "sellPrimaryPressedBackgroundColor"
                }
            },
            {
                DirectionSelectionButtonState.Inactive, new ButtonColorScheme()
                {
                    BackgroundColorKey = "directionButtonInactiveBackgroundColor",
                    BorderColorKey = "directionSelectionBorderColor"
                }
            },
            {
                DirectionSelectionButtonState.InactivePressed, new ButtonColorScheme()
                {
                    BackgroundColorKey = "directionButtonInactivePressedBackgroundColor",
                    BorderColorKey = "directionSelectionBorderColor"
                }
            },
            {
                DirectionSelectionButtonState.Disabled, new ButtonColorScheme()
                {
                    BackgroundColorKey = "directionButtonDisabledBackgroundColor",
                    BorderColorKey = "directionButtonDisabledBackgroundColor"
                }
            }
        };
}
