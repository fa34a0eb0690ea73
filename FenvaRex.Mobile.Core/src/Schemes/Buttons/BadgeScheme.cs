/*
 * Describes how a badge looks: two color keys, a diameter that defaults to 16, and a font size
 * picked from the length of the badge text. None, Default and Empty are shared static instances.
 */
using System;
using SOLRIRO.FenvaRex.Common.Exceptions;

namespace FenvaRex.Mobile.Core.Schemes.Buttons;

public class BadgeScheme
{
    /// <summary>
    /// None's overridden getters always return clear colors and a diameter of 16, so setting
    /// Diameter or BackgroundColorKey on it has no visible effect.
    /// </summary>
    public static readonly BadgeScheme None = new NoneBadgeScheme();

    public static readonly BadgeScheme Default = new()
    {
        BackgroundColorKey = "badgeBackgroundColor",
        ForegroundColorKey = "badgeForegroundColor"
    };

    public static readonly BadgeScheme Empty = new()
    {
        BackgroundColorKey = "badgeBackgroundColor",
        ForegroundColorKey = "badgeForegroundColor"
    };

    public virtual string BackgroundColorKey { get; set; } = "clearColor";
    public virtual string ForegroundColorKey { get; set; } = "clearColor";

    public virtual int Diameter { get; set; } = 16;

    public virtual BadgeFontSize FontSize { get; } = new();

    public class BadgeFontSize
    {
        /// <summary>
        /// Maps text length to a size, so "7" gives 12 and "99" gives 10. Four or more characters
        /// throw, and a null badge throws on Length.
        /// </summary>
        public virtual int this[string badge] => badge.Length switch
        {
            0 => 0,
            1 => 12,
            2 => 10,
            3 => 8,
            _ => throw CiException<ArgumentOutOfRangeException>.Create(),
        };
    }

    private class NoneBadgeScheme : BadgeScheme
    {
        public override int Diameter => 16;

        public override string BackgroundColorKey => "clearColor";

        public override string ForegroundColorKey { get; set; } = "clearColor";
    }
}
