/*
 * Describes the look of swipe actions on list cells as plain data. Each preset pairs an icon
 * resource name and a label style with a set of colour keys for each control state. Colours are
 * stored as string keys, not colour values, so turning a key into a colour happens wherever these
 * schemes are read. A reader picks a preset from SwipeSchemes, indexes its dictionary with the
 * current ControlState and reads the keys from the SwipeColorScheme it gets back. Variants come
 * from Copy, which starts from a preset and replaces only the arguments given.
 */
using System.Collections.Generic;
using FenvaRex.Mobile.Core.Enums.UILibrary.States.Common;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;

namespace FenvaRex.Mobile.Core.Schemes.Swipes
{
    /// <summary>
    /// ShadowColor and SeparatorColor have real default keys. The presets only set background and
    /// icon tint, so every state shares the same shadow and separator.
    /// </summary>
    public class SwipeColorScheme
    {
        /// <summary>
        /// An entry built without an initializer gets "clearColor" for both background and icon
        /// tint. Every entry in the presets sets both, so these defaults never appear in them.
        /// </summary>
        public string BackgroundColorKey { get; set; } = "clearColor";

        /// <summary>
        /// Holds a colour key in the same form as BackgroundColorKey, not a colour value. In every
        /// preset it stays the same across all three states, so only the background changes when a
        /// swipe is touched or disabled.
        /// </summary>
        public string IconTintColor { get; set; } = "clearColor";

        /// <summary>
        /// No preset sets this, so editing this default changes the shadow key of all 24 state
        /// entries at once: three in each of the eight presets.
        /// </summary>
        public string ShadowColor { get; set; } = "swipeShadowColor";

        /// <summary>
        /// Has the same reach as ShadowColor: all 24 preset entries take this separator key, so
        /// changing it restyles every swipe action together.
        /// </summary>
        public string SeparatorColor { get; set; } = "swipeSeparatorColor";
    }

    /// <summary>
    /// Groups one swipe action's icon, label style and per-state colour keys. For example,
    /// Buy.SwipeColorScheme[ControlState.Touched].BackgroundColorKey yields
    /// "swipeBuyPrimaryPressedBackgroundColor".
    /// </summary>
    public class SwipeScheme
    {
        /// <summary>
        /// Holds a resource name such as "Edit" or "More_Vertical"; no preset includes a folder or
        /// a file extension. It is null on a scheme built without setting it.
        /// </summary>
        public string IconResourcePath { get; set; }

        /// <summary>
        /// LabelStyle is an enum value here, so a scheme built without setting it holds the enum's
        /// default member rather than null.
        /// </summary>
        public LabelStyle LabelStyle { get; set; }

        /// <summary>
        /// Every preset maps Enabled, Disabled and Touched. A missing state would make direct
        /// dictionary indexing throw KeyNotFoundException.
        /// </summary>
        public Dictionary<ControlState, SwipeColorScheme> SwipeColorScheme { get; set; }

        /// <summary>
        /// A null argument keeps the current value, so a field cannot be cleared to null through
        /// this method. The dictionary is passed by reference, not copied, so the copy and the
        /// original share the same per-state colour objects.
        /// </summary>
        public SwipeScheme Copy(string iconResourcePath = null, LabelStyle? labelStyle = null, Dictionary<ControlState, SwipeColorScheme> swipeColorScheme = null)
        {
            // Each property is resolved on its own with ??, so arguments can be mixed freely. For
            // example, Sell.Copy(iconResourcePath: "Edit") returns icon "Edit", label style
            // MarketCellSwipeSellBuy and Sell's own state dictionary. The result is always a new
            // SwipeScheme object, so later setting its icon or label style leaves the source
            // preset unchanged.
            return new SwipeScheme
            {
                IconResourcePath = iconResourcePath ?? IconResourcePath,
                LabelStyle = labelStyle ?? LabelStyle,
                SwipeColorScheme = swipeColorScheme ?? SwipeColorScheme
            };
        }
    }

    /// <summary>
    /// The eight presets are getter-only properties set up once, so every access returns the same
    /// SwipeScheme object. Their setters are public, so assigning IconResourcePath or a dictionary
    /// entry on a preset changes it for every later reader. Copy gives a separate object when only
    /// a changed icon or label style is wanted.
    /// </summary>
    public static class SwipeSchemes
    {
        /// <summary>
        /// Disabled uses the same keys as Enabled; only Touched changes, to a pressed background.
        /// </summary>
        public static SwipeScheme AddTo { get; } = new SwipeScheme
        {
            IconResourcePath = "Swipe_Add_To_Line",
            LabelStyle = LabelStyle.MarketCellSwipeAddToAndMore,
            SwipeColorScheme = new Dictionary<ControlState, SwipeColorScheme>
            {
                [ControlState.Enabled] = new SwipeColorScheme
                {
                    BackgroundColorKey = "swipeSecondaryBackgroundColor",
                    IconTintColor = "swipeSecondaryIconColor"
                },
                [ControlState.Disabled] = new SwipeColorScheme
                {
                    BackgroundColorKey = "swipeSecondaryBackgroundColor",
                    IconTintColor = "swipeSecondaryIconColor"
                },
                [ControlState.Touched] = new SwipeColorScheme
                {
                    BackgroundColorKey = "swipeSecondaryPressedBackgroundColor",
                    IconTintColor = "swipeSecondaryIconColor"
                }
            }
        };
        
        /// <summary>
        /// Buy uses the "Swipe_Sell_Left" icon resource; Sell uses "Swipe_Sell_Right".
        /// </summary>
        public static SwipeScheme Buy { get; } = new SwipeScheme
        {
            IconResourcePath = "Swipe_Sell_Left",
            LabelStyle = LabelStyle.MarketCellSwipeSellBuy,
            SwipeColorScheme = new Dictionary<ControlState, SwipeColorScheme>
            {
                [ControlState.Enabled] = new SwipeColorScheme
                {
                    BackgroundColorKey = "swipeBuyPrimaryBackgroundColor",
                    IconTintColor = "swipePrimaryIconColor"
                },
                [ControlState.Disabled] = new SwipeColorScheme
                {
                    BackgroundColorKey = "swipeBuyPrimaryBackgroundColor",
                    IconTintColor = "swipePrimaryIconColor"
                },
                [ControlState.Touched] = new SwipeColorScheme
                {
                    BackgroundColorKey = "swipeBuyPrimaryPressedBackgroundColor",
                    IconTintColor = "swipePrimaryIconColor"
                }
            }
        };

        /// <summary>
        /// This is the only preset whose Disabled state has its own background key
        /// (swipeDestructiveActionDisabledBackgroundColor).
        /// </summary>
        public static SwipeScheme CloseOrderOrPosition { get; } = new SwipeScheme
        {
            IconResourcePath = "Swipe_Close_Line",
            LabelStyle = LabelStyle.PositionCellSwipeClose,
            SwipeColorScheme = new Dictionary<ControlState, SwipeColorScheme>
            {
                [ControlState.Enabled] = new SwipeColorScheme
                {
                    BackgroundColorKey =  "swipeDestructiveActionBackgroundColor",
                    IconTintColor = "swipePrimaryIconColor"
                },
                [ControlState.Disabled] = new SwipeColorScheme
                {
                    BackgroundColorKey =  "swipeDestructiveActionDisabledBackgroundColor",
                    IconTintColor = "swipePrimaryIconColor"
                },
                [ControlState.Touched] = new SwipeColorScheme
                {
                    BackgroundColorKey =  "swipeDestructiveActionPressedBackgroundColor",
                    IconTintColor = "swipePrimaryIconColor"
                }
            }
        };

        /// <summary>
        /// Uses the same colour keys as AddTo but with the PositionCellSwipeEditAndMore label
        /// style. Like More, its icon name lacks the "Swipe_" prefix that AddTo, Buy, Sell and the
        /// close-icon presets use.
        /// </summary>
        public static SwipeScheme Edit { get; } = new SwipeScheme
        {
            IconResourcePath = "Edit",
            LabelStyle = LabelStyle.PositionCellSwipeEditAndMore,
            SwipeColorScheme = new Dictionary<ControlState, SwipeColorScheme>
            {
                [ControlState.Enabled] = new SwipeColorScheme
                {
                    BackgroundColorKey =  "swipeSecondaryBackgroundColor",
                    IconTintColor = "swipeSecondaryIconColor"
                },
                [ControlState.Disabled] = new SwipeColorScheme
                {
                    BackgroundColorKey =  "swipeSecondaryBackgroundColor",
                    IconTintColor = "swipeSecondaryIconColor"
                },
                [ControlState.Touched] = new SwipeColorScheme
                {
                    BackgroundColorKey =  "swipeSecondaryPressedBackgroundColor",
                    IconTintColor = "swipeSecondaryIconColor"
                }
            }
        };

        /// <summary>
        /// Same icon and colours as PriceAlert, but a separate instance, so either can be changed
        /// alone.
        /// </summary>
        public static SwipeScheme InboxCampaign { get; } = new SwipeScheme
        {
            IconResourcePath = "Swipe_Close_Line",
            LabelStyle = LabelStyle.MarketCellSwipeSellBuy,
            SwipeColorScheme = new Dictionary<ControlState, SwipeColorScheme>
            {
                [ControlState.Enabled] = new SwipeColorScheme
                {
                    BackgroundColorKey = "swipeDestructiveActionBackgroundColor",
                    IconTintColor = "swipePrimaryIconColor"
                },
                [ControlState.Disabled] = new SwipeColorScheme
                {
                    BackgroundColorKey = "swipeDestructiveActionBackgroundColor",
                    IconTintColor = "swipePrimaryIconColor"
                },
                [ControlState.Touched] = new SwipeColorScheme
                {
                    BackgroundColorKey = "swipeDestructiveActionPressedBackgroundColor",
                    IconTintColor = "swipePrimaryIconColor"
                }
            }
        };

        /// <summary>
        /// Shares LabelStyle and colours with Edit; only the icon differs.
        /// </summary>
        public static SwipeScheme More { get; } = new SwipeScheme
        {
            IconResourcePath = "More_Vertical",
            LabelStyle = LabelStyle.PositionCellSwipeEditAndMore,
            SwipeColorScheme = new Dictionary<ControlState, SwipeColorScheme>
            {
                [ControlState.Enabled] = new SwipeColorScheme
                {
                    BackgroundColorKey = "swipeSecondaryBackgroundColor",
                    IconTintColor = "swipeSecondaryIconColor"
                },
                [ControlState.Disabled] = new SwipeColorScheme
                {
                    BackgroundColorKey = "swipeSecondaryBackgroundColor",
                    IconTintColor = "swipeSecondaryIconColor"
                },
                [ControlState.Touched] = new SwipeColorScheme
                {
                    BackgroundColorKey = "swipeSecondaryPressedBackgroundColor",
                    IconTintColor = "swipeSecondaryIconColor"
                }
            }
        };
        
        /// <summary>
        /// Uses the destructive background keys like CloseOrderOrPosition but differs in two ways.
        /// Its Disabled state reuses the Enabled background, and its label style is
        /// MarketCellSwipeSellBuy, as on Buy and Sell, rather than PositionCellSwipeClose.
        /// </summary>
        public static SwipeScheme PriceAlert { get; } = new SwipeScheme
        {
            IconResourcePath = "Swipe_Close_Line",
            LabelStyle = LabelStyle.MarketCellSwipeSellBuy,
            SwipeColorScheme = new Dictionary<ControlState, SwipeColorScheme>
            {
                [ControlState.Enabled] = new SwipeColorScheme
                {
                    BackgroundColorKey = "swipeDestructiveActionBackgroundColor",
                    IconTintColor = "swipePrimaryIconColor"
                },
                [ControlState.Disabled] = new SwipeColorScheme
                {
                    BackgroundColorKey = "swipeDestructiveActionBackgroundColor",
                    IconTintColor = "swipePrimaryIconColor"
                },
                [ControlState.Touched] = new SwipeColorScheme
                {
                    BackgroundColorKey =  "swipeDestructiveActionPressedBackgroundColor",
                    IconTintColor = "swipePrimaryIconColor"
                }
            }
        };

        /// <summary>
        /// Mirrors Buy with "Sell" in place of "Buy" in each background key. Icon tint and label
        /// style match Buy, so the two presets differ only in background keys and icon resource.
        /// </summary>
        public static SwipeScheme Sell { get; } = new SwipeScheme
        {
            IconResourcePath = "Swipe_Sell_Right",
            LabelStyle = LabelStyle.MarketCellSwipeSellBuy,
            SwipeColorScheme = new Dictionary<ControlState, SwipeColorScheme>
            {
                [ControlState.Enabled] = new SwipeColorScheme
                {
                    BackgroundColorKey = "swipeSellPrimaryBackgroundColor",
                    IconTintColor = "swipePrimaryIconColor"
                },
                [ControlState.Disabled] = new SwipeColorScheme
                {
                    BackgroundColorKey = "swipeSellPrimaryBackgroundColor",
                    IconTintColor = "swipePrimaryIconColor"
                },
                [ControlState.Touched] = new SwipeColorScheme
                {
                    BackgroundColorKey = "swipeSellPrimaryPressedBackgroundColor",
                    IconTintColor =  "swipePrimaryIconColor"
                }
            }
        };
    }
}
