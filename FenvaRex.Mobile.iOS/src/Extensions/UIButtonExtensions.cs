/*
 * Styles UIButtons, with every color resolved by key through
 * AppInfo.FenvaRexSettingsProvider.GetUIColor. ApplyStyle sets padding, rounding and a fill for
 * the enabled or disabled state. The segmented-button methods share SetSingleSegmentedButtonStyle,
 * and the left variant also draws a vertical divider on its right edge. SetTopCornerRadius masks a
 * button so that only its top corners are rounded, and SetImageTintColor recolors its current
 * image.
 */
using System;
using FenvaRex.Domain;
using CoreAnimation;
using CoreGraphics;
using System.Runtime.CompilerServices;
using UIKit;

namespace FenvaRex.Mobile.iOS.Extensions
{
    public static class UIButtonExtensions
    {
        /// <summary>
        /// ApplyStyle uses this corner radius when no value is passed; segmented buttons default to
        /// the smaller radius below.
        /// </summary>
        public const float DefaultButtonCornerRadius = 6;
        public const float SegmentedControlButtonCornerRadius = 4;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ApplyStyle(this UIButton button, float defaultCornerRadius = DefaultButtonCornerRadius)
        {
            button.ContentEdgeInsets = new UIEdgeInsets
            {
                Left = 3,
                Top = 3,
                Bottom = 3,
                Right = 3
            };
            button.Layer.CornerRadius = defaultCornerRadius;
            // The fill is chosen from Enabled at call time, so a button whose Enabled flag changes
            // later keeps its old fill until ApplyStyle runs again.
            button.BackgroundColor = button.Enabled
                ? AppInfo.FenvaRexSettingsProvider.GetUIColor("0089FF")
                : AppInfo.FenvaRexSettingsProvider.GetUIColor("9C9DA2");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetLeftSegmentedButtonStyle(this UIButton button, float leftCornerRadius = SegmentedControlButtonCornerRadius)
        {
            // Shares its fill and rounding with the single and right variants; only the divider
            // below belongs to the left button.
            button.SetSingleSegmentedButtonStyle(leftCornerRadius);

            // The divider layer is found by name, so repeated calls reuse one layer instead of
            // stacking more. Sublayers can be null on a bare layer, so an empty array stands in.
            CALayer verticalDivider = new CALayer { Name = "VerticalDivider" };
            bool containsDivider = false;

            foreach (var sublayer in button.Layer.Sublayers ?? new CALayer[0])
            {
                if (sublayer.Name == verticalDivider.Name)
                {
                    verticalDivider = sublayer;
                    containsDivider = true;
                    break;
                }
            }

            // The divider uses the button's Bounds, which are in its own layer's coordinates, for
            // its x position. It is inset 10 points at the top and
            // bottom, so a 44-point button gets a 24-point line.
            verticalDivider.Frame = new CGRect(button.Bounds.GetMaxX(), 10, 1, button.Frame.Height - 20);
            verticalDivider.BackgroundColor = AppInfo.FenvaRexSettingsProvider.GetUIColor("29272D").CGColor;

            if (!containsDivider)
            {
                button.Layer.AddSublayer(verticalDivider);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetRightSegmentedButtonStyle(this UIButton button, float rightCornerRadius = SegmentedControlButtonCornerRadius)
        {
            // Applies the single-button look with the given radius and adds no divider, because
            // the left button's divider already sits on its right edge.
            button.SetSingleSegmentedButtonStyle(rightCornerRadius);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetSingleSegmentedButtonStyle(this UIButton button, float cornerRadius = SegmentedControlButtonCornerRadius)
        {
            button.BackgroundColor = AppInfo.FenvaRexSettingsProvider.GetUIColor("8E33A0");
            button.Layer.CornerRadius = cornerRadius;
            button.Layer.BackgroundColor = AppInfo.FenvaRexSettingsProvider.GetUIColor("29272D").CGColor;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetTopCornerRadius(this UIButton button, float topCornerRadius = 4)
        {
            // Traces the outline clockwise from the bottom left: up the left side, a quarter arc
            // around the top-left corner, along the top, a quarter arc around the top-right
            // corner, down the right side and back along the bottom, so the bottom corners stay
            // square. Example with bounds 100×40 at the origin and radius 4: (0,40) to (0,4), arc
            // about (4,4) to (4,0), line to (96,0), arc about (96,4) to (100,4), then (100,40).
            var topMaskPath = new UIBezierPath();
            topMaskPath.MoveTo(new CGPoint(button.Bounds.Left, button.Bounds.Bottom));
            topMaskPath.AddLineTo(new CGPoint(button.Bounds.Left, button.Bounds.Top + topCornerRadius));
            topMaskPath.AddArc(new CGPoint(button.Bounds.Left + topCornerRadius, button.Bounds.Top + topCornerRadius), topCornerRadius, (float)Math.PI, (float)(Math.PI * 1.5), true);
            topMaskPath.AddLineTo(new CGPoint(button.Bounds.Right - topCornerRadius, 0));
            topMaskPath.AddArc(new CGPoint(button.Bounds.Right - topCornerRadius, button.Bounds.Top + topCornerRadius), topCornerRadius, (float)(Math.PI * 1.5), 0, true);
            topMaskPath.AddLineTo(new CGPoint(button.Bounds.Right, button.Bounds.Bottom));
            topMaskPath.AddLineTo(new CGPoint(button.Bounds.Left, button.Bounds.Bottom));
            topMaskPath.ClosePath();

            var cardBorder = new CAShapeLayer();
            // The mask copies the current Bounds, so it must be built after layout and built again
            // whenever the button changes size.
            cardBorder.Frame = button.Bounds;
            cardBorder.MasksToBounds = true;
            cardBorder.Path = topMaskPath.CGPath;
            button.Layer.BackgroundColor = AppInfo.FenvaRexSettingsProvider.GetUIColor("29272D").CGColor;
            button.Layer.Mask = cardBorder;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetImageTintColor(this UIButton button, UIColor color, UIControlState state)
        {
            // The button must already have an image, because ImageView.Image is read directly.
            // Template rendering makes the image draw in TintColor. The image is set only for the
            // given state, while TintColor applies to the whole button.
            var image = button.ImageView.Image.ImageWithRenderingMode(UIImageRenderingMode.AlwaysTemplate);
            button.SetImage(image, state);
            button.TintColor = color;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetTitle(this UIButton button, string title)
        {
        }
    }
}
