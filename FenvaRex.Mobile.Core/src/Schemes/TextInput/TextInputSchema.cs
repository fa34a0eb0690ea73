/*
 * Defines how a text input is styled in each interaction state. TextInputScheme carries fonts,
 * sizes and icon metrics, plus a dictionary that maps each TextInputState to a
 * TextInputColorScheme of color names. TextInputSchemas offers four presets that share identical
 * fonts, sizes and icon metrics and differ only in their color names. Every preset fills the same
 * five states. In every preset FocusedError and UnfocusedError are identical, and in all presets
 * except QuickTradeQuantity, Focused differs from Normal only in the underline color.
 */
using System.Collections.Generic;
using FenvaRex.Mobile.Core.Enums.UILibrary.TextInput;

namespace FenvaRex.Mobile.Core.Schemes.TextInput
{
    /// <summary>
    /// Each property names the color for one part of the input. Any property left unset stays
    /// clearColor, which is how ProfitLoss ends up with clearColor icons.
    /// </summary>
    public class TextInputColorScheme
    {
        /// <summary>
        /// Uses the error name in both error states of every preset and drops to the
        /// medium-emphasis name when Disabled. Otherwise it matches the input text.
        /// </summary>
        public string TitleTextColor { get; set; } = "clearColor";

        /// <summary>
        /// Uses the low-emphasis name when Disabled, and also in the Normal state of
        /// QuickTradeQuantity. It is medium-emphasis in every other state.
        /// </summary>
        public string PlaceholderTextColor { get; set; } = "clearColor";

        /// <summary>
        /// This is the color that changes on focus in every preset. It is medium-emphasis in Normal
        /// and Disabled, except QuickTradeQuantity's Normal, which uses low-emphasis. Focused uses
        /// a dedicated underline name, and both error states use a dedicated error-underline name.
        /// </summary>
        public string UnderlineColor { get; set; } = "clearColor";

        /// <summary>
        /// Stays medium-emphasis in every state, error states included, except in
        /// QuickTradeQuantity's Normal state, which uses low-emphasis.
        /// </summary>
        public string MessageTextColor { get; set; } = "clearColor";

        /// <summary>
        /// Holds the error name in every state except Disabled. There it falls to the
        /// medium-emphasis name, so error text on a disabled input is not shown in the error color.
        /// </summary>
        public string ErrorTextColor { get; set; } = "clearColor";

        /// <summary>
        /// High-emphasis in every state except Disabled, which uses medium-emphasis. An error state
        /// does not recolor the typed text.
        /// </summary>
        public string InputTextColor { get; set; } = "clearColor";

        /// <summary>
        /// Stays the high-emphasis name in every preset and every state, Disabled included.
        /// </summary>
        public string CaretColor { get; set; } = "clearColor";

        /// <summary>
        /// ProfitLoss leaves this unset, so its icons keep clearColor in every state. LoginAndTips
        /// uses loginAndTipsIconColor, and the other two presets use iconColor.
        /// </summary>
        public string IconColor { get; set; } = "clearColor";
    }

    /// <summary>
    /// Each preset is built once, when the class is initialized, and every access returns that same
    /// instance. Writing to a preset's properties or to its dictionary therefore changes it for all
    /// callers.
    /// </summary>
    public static class TextInputSchemas
    {
        /// <summary>
        /// Has the same layout as Normal, and its state-by-state pattern also matches Normal's. The
        /// difference is that every color name carries the loginAndTips prefix, including the
        /// separate loginAndTipsUnderlineColor for focus and loginAndTipsErrorUnderlineColor for
        /// the two error states. For example, in the Focused state the underline changes from
        /// loginAndTipsMediumEmphasisTextColor to loginAndTipsUnderlineColor, while every other
        /// color keeps its Normal value.
        /// </summary>
        public static TextInputScheme LoginAndTips { get; } = new TextInputScheme
        {
            TitleFont = "Dormetix-Regular",
            TitleSize = 13,
            TextFont = "Dormetix-Regular",
            TextSize = 16,
            PlaceholderFont = "Dormetix-Regular",
            PlaceholderSize = 16,
            MessageFont = "Dormetix-Regular",
            MessageSize = 12,
            IconSize = 24,
            IconRightMargin = 12,
            TextInputColorScheme = new Dictionary<TextInputState, TextInputColorScheme>
            {
                [TextInputState.Normal] = new TextInputColorScheme
                {
                    InputTextColor = "loginAndTipsHighEmphasisTextColor",
                    TitleTextColor = "loginAndTipsHighEmphasisTextColor",
                    PlaceholderTextColor = "loginAndTipsMediumEmphasisTextColor",
                    MessageTextColor = "loginAndTipsMediumEmphasisTextColor",
                    UnderlineColor = "loginAndTipsMediumEmphasisTextColor",
                    ErrorTextColor = "loginAndTipsErrorTextColor",
                    CaretColor = "loginAndTipsHighEmphasisTextColor",
                    IconColor = "loginAndTipsIconColor"
                },
                [TextInputState.Focused] = new TextInputColorScheme
                {
                    InputTextColor = "loginAndTipsHighEmphasisTextColor",
                    TitleTextColor = "loginAndTipsHighEmphasisTextColor",
                    PlaceholderTextColor = "loginAndTipsMediumEmphasisTextColor",
                    MessageTextColor = "loginAndTipsMediumEmphasisTextColor",
                    UnderlineColor = "loginAndTipsUnderlineColor",
                    ErrorTextColor = "loginAndTipsErrorTextColor",
                    CaretColor = "loginAndTipsHighEmphasisTextColor",
                    IconColor = "loginAndTipsIconColor"
                },
                [TextInputState.Disabled] = new TextInputColorScheme
                {
                    InputTextColor = "loginAndTipsMediumEmphasisTextColor",
                    TitleTextColor = "loginAndTipsMediumEmphasisTextColor",
                    PlaceholderTextColor = "loginAndTipsLowEmphasisTextColor",
                    MessageTextColor = "loginAndTipsMediumEmphasisTextColor",
                    UnderlineColor = "loginAndTipsMediumEmphasisTextColor",
                    ErrorTextColor = "loginAndTipsMediumEmphasisTextColor",
                    CaretColor = "loginAndTipsHighEmphasisTextColor",
                    IconColor = "loginAndTipsIconColor"
                },
                [TextInputState.FocusedError] = new TextInputColorScheme
                {
                    InputTextColor = "loginAndTipsHighEmphasisTextColor",
                    TitleTextColor = "loginAndTipsErrorTextColor",
                    PlaceholderTextColor = "loginAndTipsMediumEmphasisTextColor",
                    MessageTextColor = "loginAndTipsMediumEmphasisTextColor",
                    UnderlineColor = "loginAndTipsErrorUnderlineColor",
                    ErrorTextColor = "loginAndTipsErrorTextColor",
                    CaretColor = "loginAndTipsHighEmphasisTextColor",
                    IconColor = "loginAndTipsIconColor"
                },
                [TextInputState.UnfocusedError] = new TextInputColorScheme
                {
                    InputTextColor = "loginAndTipsHighEmphasisTextColor",
                    TitleTextColor = "loginAndTipsErrorTextColor",
                    PlaceholderTextColor = "loginAndTipsMediumEmphasisTextColor",
                    MessageTextColor = "loginAndTipsMediumEmphasisTextColor",
                    UnderlineColor = "loginAndTipsErrorUnderlineColor",
                    ErrorTextColor = "loginAndTipsErrorTextColor",
                    CaretColor = "loginAndTipsHighEmphasisTextColor",
                    IconColor = "loginAndTipsIconColor"
                }
            }
        };

        /// <summary>
        /// The base preset, using unprefixed color names. ProfitLoss repeats these values exactly,
        /// except that it omits IconColor. QuickTradeQuantity repeats them except in its Normal
        /// state.
        /// </summary>
        public static TextInputScheme Normal { get; } = new TextInputScheme
        {
            TitleFont = "Dormetix-Regular",
            TitleSize = 13,
            TextFont = "Dormetix-Regular",
            TextSize = 16,
            PlaceholderFont = "Dormetix-Regular",
            PlaceholderSize = 16,
            MessageFont = "Dormetix-Regular",
            MessageSize = 12,
            IconSize = 24,
            IconRightMargin = 12,
            TextInputColorScheme = new Dictionary<TextInputState, TextInputColorScheme>
            {
                [TextInputState.Normal] = new TextInputColorScheme
                {
                    InputTextColor = "highEmphasisTextColor",
                    TitleTextColor = "highEmphasisTextColor",
                    PlaceholderTextColor = "mediumEmphasisTextColor",
                    MessageTextColor = "mediumEmphasisTextColor",
                    UnderlineColor = "mediumEmphasisTextColor",
                    ErrorTextColor = "errorTextColor",
                    CaretColor = "highEmphasisTextColor",
                    IconColor = "iconColor"
                },
                [TextInputState.Focused] = new TextInputColorScheme
                {
                    InputTextColor = "highEmphasisTextColor",
                    TitleTextColor = "highEmphasisTextColor",
                    PlaceholderTextColor = "mediumEmphasisTextColor",
                    MessageTextColor = "mediumEmphasisTextColor",
                    UnderlineColor = "inputUnderlineColor",
                    ErrorTextColor = "errorTextColor",
                    CaretColor = "highEmphasisTextColor",
                    IconColor = "iconColor"
                },
                [TextInputState.Disabled] = new TextInputColorScheme
                {
                    InputTextColor = "mediumEmphasisTextColor",
                    TitleTextColor = "mediumEmphasisTextColor",
                    PlaceholderTextColor = "lowEmphasisTextColor",
                    MessageTextColor = "mediumEmphasisTextColor",
                    UnderlineColor = "mediumEmphasisTextColor",
                    ErrorTextColor = "mediumEmphasisTextColor",
                    CaretColor = "highEmphasisTextColor",
                    IconColor = "iconColor"
                },
                [TextInputState.FocusedError] = new TextInputColorScheme
                {
                    InputTextColor = "highEmphasisTextColor",
                    TitleTextColor = "errorTextColor",
                    PlaceholderTextColor = "mediumEmphasisTextColor",
                    MessageTextColor = "mediumEmphasisTextColor",
                    UnderlineColor = "errorUnderlineColor",
                    ErrorTextColor = "errorTextColor",
                    CaretColor = "highEmphasisTextColor",
                    IconColor = "iconColor"
                },
                [TextInputState.UnfocusedError] = new TextInputColorScheme
                {
                    InputTextColor = "highEmphasisTextColor",
                    TitleTextColor = "errorTextColor",
                    PlaceholderTextColor = "mediumEmphasisTextColor",
                    MessageTextColor = "mediumEmphasisTextColor",
                    UnderlineColor = "errorUnderlineColor",
                    ErrorTextColor = "errorTextColor",
                    CaretColor = "highEmphasisTextColor",
                    IconColor = "iconColor"
                }
            }
        };

        /// <summary>
        /// Matches Normal in every state, except that no state sets IconColor. Every state
        /// therefore keeps the clearColor default for icons, even though IconSize and
        /// IconRightMargin are still set.
        /// </summary>
        public static TextInputScheme ProfitLoss { get; } = new TextInputScheme
        {
            TitleFont = "Dormetix-Regular",
            TitleSize = 13,
            TextFont = "Dormetix-Regular",
            TextSize = 16,
            PlaceholderFont = "Dormetix-Regular",
            PlaceholderSize = 16,
            MessageFont = "Dormetix-Regular",
            MessageSize = 12,
            IconSize = 24,
            IconRightMargin = 12,
            TextInputColorScheme = new Dictionary<TextInputState, TextInputColorScheme>
            {
                [TextInputState.Normal] = new TextInputColorScheme
                {
                    InputTextColor = "highEmphasisTextColor",
                    TitleTextColor = "highEmphasisTextColor",
                    PlaceholderTextColor = "mediumEmphasisTextColor",
                    MessageTextColor = "mediumEmphasisTextColor",
                    UnderlineColor = "mediumEmphasisTextColor",
                    ErrorTextColor = "errorTextColor",
                    CaretColor = "highEmphasisTextColor"
                },
                [TextInputState.Focused] = new TextInputColorScheme
                {
                    InputTextColor = "highEmphasisTextColor",
                    TitleTextColor = "highEmphasisTextColor",
                    PlaceholderTextColor = "mediumEmphasisTextColor",
                    MessageTextColor = "mediumEmphasisTextColor",
                    UnderlineColor = "inputUnderlineColor",
                    ErrorTextColor = "errorTextColor",
                    CaretColor = "highEmphasisTextColor"
                },
                [TextInputState.Disabled] = new TextInputColorScheme
                {
                    InputTextColor = "mediumEmphasisTextColor",
                    TitleTextColor = "mediumEmphasisTextColor",
                    PlaceholderTextColor = "lowEmphasisTextColor",
                    MessageTextColor = "mediumEmphasisTextColor",
                    UnderlineColor = "mediumEmphasisTextColor",
                    ErrorTextColor = "mediumEmphasisTextColor",
                    CaretColor = "highEmphasisTextColor"
                },
                [TextInputState.FocusedError] = new TextInputColorScheme
                {
                    InputTextColor = "highEmphasisTextColor",
                    TitleTextColor = "errorTextColor",
                    PlaceholderTextColor = "mediumEmphasisTextColor",
                    MessageTextColor = "mediumEmphasisTextColor",
                    UnderlineColor = "errorUnderlineColor",
                    ErrorTextColor = "errorTextColor",
                    CaretColor = "highEmphasisTextColor"
                },
                [TextInputState.UnfocusedError] = new TextInputColorScheme
                {
                    InputTextColor = "highEmphasisTextColor",
                    TitleTextColor = "errorTextColor",
                    PlaceholderTextColor = "mediumEmphasisTextColor",
                    MessageTextColor = "mediumEmphasisTextColor",
                    UnderlineColor = "errorUnderlineColor",
                    ErrorTextColor = "errorTextColor",
                    CaretColor = "highEmphasisTextColor"
                }
            }
        };
        
        /// <summary>
        /// Matches Normal except in its Normal state, where placeholder, message and underline all
        /// use lowEmphasisTextColor. Once focused, they take the same names as Normal's Focused
        /// state; for example, the underline goes from lowEmphasisTextColor to inputUnderlineColor,
        /// and the placeholder goes from lowEmphasisTextColor to mediumEmphasisTextColor.
        /// </summary>
        public static TextInputScheme QuickTradeQuantity { get; } = new TextInputScheme
        {
            TitleFont = "Dormetix-Regular",
            TitleSize = 13,
            TextFont = "Dormetix-Regular",
            TextSize = 16,
            PlaceholderFont = "Dormetix-Regular",
            PlaceholderSize = 16,
            MessageFont = "Dormetix-Regular",
            MessageSize = 12,
            IconSize = 24,
            IconRightMargin = 12,
            TextInputColorScheme = new Dictionary<TextInputState, TextInputColorScheme>
            {
                [TextInputState.Normal] = new TextInputColorScheme
                {
                    InputTextColor = "highEmphasisTextColor",
                    TitleTextColor = "highEmphasisTextColor",
                    PlaceholderTextColor = "lowEmphasisTextColor",
                    MessageTextColor = "lowEmphasisTextColor",
                    UnderlineColor = "lowEmphasisTextColor",
                    ErrorTextColor = "errorTextColor",
                    CaretColor = "highEmphasisTextColor",
                    IconColor = "iconColor"
                },
                [TextInputState.Focused] = new TextInputColorScheme
                {
                    InputTextColor = "highEmphasisTextColor",
                    TitleTextColor = "highEmphasisTextColor",
                    PlaceholderTextColor = "mediumEmphasisTextColor",
                    MessageTextColor = "mediumEmphasisTextColor",
                    UnderlineColor = "inputUnderlineColor",
                    ErrorTextColor = "errorTextColor",
                    CaretColor = "highEmphasisTextColor",
                    IconColor = "iconColor"
                },
                [TextInputState.Disabled] = new TextInputColorScheme
                {
                    InputTextColor = "mediumEmphasisTextColor",
                    TitleTextColor = "mediumEmphasisTextColor",
                    PlaceholderTextColor = "lowEmphasisTextColor",
                    MessageTextColor = "mediumEmphasisTextColor",
                    UnderlineColor = "mediumEmphasisTextColor",
                    ErrorTextColor = "mediumEmphasisTextColor",
                    CaretColor = "highEmphasisTextColor",
                    IconColor = "iconColor"
                },
                [TextInputState.FocusedError] = new TextInputColorScheme
                {
                    InputTextColor = "highEmphasisTextColor",
                    TitleTextColor = "errorTextColor",
                    PlaceholderTextColor = "mediumEmphasisTextColor",
                    MessageTextColor = "mediumEmphasisTextColor",
                    UnderlineColor = "errorUnderlineColor",
                    ErrorTextColor = "errorTextColor",
                    CaretColor = "highEmphasisTextColor",
                    IconColor = "iconColor"
                },
                [TextInputState.UnfocusedError] = new TextInputColorScheme
                {
                    InputTextColor = "highEmphasisTextColor",
                    TitleTextColor = "errorTextColor",
                    PlaceholderTextColor = "mediumEmphasisTextColor",
                    MessageTextColor = "mediumEmphasisTextColor",
                    UnderlineColor = "errorUnderlineColor",
                    ErrorTextColor = "errorTextColor",
                    CaretColor = "highEmphasisTextColor",
                    IconColor = "iconColor"
                }
            }
        };
    }

    /// <summary>
    /// No property has an initializer. A scheme built without setting them has null fonts, a null
    /// dictionary, and zero sizes and margin. The four presets set every property.
    /// </summary>
    public class TextInputScheme
    {
        /// <summary>
        /// Maps each state to its colors, and the presets fill only five states. This property has
        /// the same name as its value type. C# resolves the name by context, so in the preset
        /// initializers, TextInputColorScheme on the left of = is this property, and inside new
        /// Dictionary&lt;...&gt; and new it is the class.
        /// </summary>
        public Dictionary<TextInputState, TextInputColorScheme> TextInputColorScheme { get; set; }

        public string TitleFont { get; set; }

        /// <summary>
        /// Sizes are floats, while IconRightMargin is an int. Every preset uses 13 for the title,
        /// 16 for text and placeholder, 12 for messages and 24 for icons, with a right icon margin
        /// of 12.
        /// </summary>
        public float TitleSize { get; set; }

        public string PlaceholderFont { get; set; }

        public float PlaceholderSize { get; set; }

        public string TextFont { get; set; }

        public float TextSize { get; set; }

        public string MessageFont { get; set; }

        public float MessageSize { get; set; }

        public float IconSize { get; set; }

        public int IconRightMargin { get; set; }
    }
}
