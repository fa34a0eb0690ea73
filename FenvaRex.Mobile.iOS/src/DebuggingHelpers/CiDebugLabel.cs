/*
 * Label subclass that can outline three measured rectangles over its own drawing for layout
 * debugging. ShowDebugRect turns a named rectangle on or off and triggers a redraw; Draw then
 * calls DrawRectIfNeeded once per name, which measures the text, the first letter or the intrinsic
 * content size against the text rectangle and passes the result to DrawRect. DrawRect strokes the
 * rectangle in a given color and fills it with a translucent version of that color. Only the three
 * LabelMetrics names are known, and all start hidden.
 */
namespace FenvaRex.Mobile.iOS.DebuggingHelpers
{
    using System.Collections.Generic;
    using System.Linq;

    using FenvaRex.Mobile.Core.Common;
    using FenvaRex.Mobile.Core.Constants;
    using FenvaRex.Mobile.Core.Enums.Label;
    using FenvaRex.Mobile.iOS.UILibrary;

    using Color;

    using CoreGraphics;

    using Foundation;

    using UIKit;

    public class CiDebugLabel : CiLabel
    {
        /// <summary>
        /// These keys are the only names ShowDebugRect accepts, so DrawRectIfNeeded can index the
        /// dictionary without checking that the key exists.
        /// </summary>
        private readonly IDictionary<string, bool> _rectStatuses = new Dictionary<string, bool>
                                                                       {
                                                                           {
                                                                               LabelMetrics.TextRect,
                                                                               false
                                                                           },
                                                                           {
                                                                               LabelMetrics.LetterRect,
                                                                               false
                                                                           },
                                                                           {
                                                                               LabelMetrics.IntrinsicRect,
                                                                               false
                                                                           }
                                                                       };

        public override void Draw(CGRect rect)
        {
            base.Draw(rect);

            // Every overlay is placed from the origin of this text rectangle, computed for the
            // current number of lines.
            var rootRect = TextRectForBounds(this.Bounds, Lines);

            // Drawn in this order, so the intrinsic rectangle is painted over the letter and text
            // rectangles where they overlap.
            DrawRectIfNeeded(LabelMetrics.TextRect, rootRect, Font);
            DrawRectIfNeeded(LabelMetrics.LetterRect, rootRect, Font);
            DrawRectIfNeeded(LabelMetrics.IntrinsicRect, rootRect, Font);
        }

        public void ShowDebugRect(string rectName, bool shouldShow)
        {
            // Unknown names return early, so no new keys enter the dictionary.
            if (!this._rectStatuses.TryGetValue(rectName, out var _))
            {
                return;
            }

            this._rectStatuses[rectName] = shouldShow;
            // Requests a redraw of the whole label so Draw runs again with the new flags.
            SetNeedsDisplayInRect(this.Bounds);
        }

        private void DrawRectIfNeeded(string labelMetricsKey, CGRect rootRect, UIFont font)
        {
            if (!this._rectStatuses[labelMetricsKey])
            {
                return;
            }

            // With no attributed text, every enabled overlay outlines the full text rectangle in
            // blue, whatever its key.
            if (AttributedText == null)
            {
                DrawRect(rootRect, rootRect, AppColors.PeacotkBlue);
                return;
            }

            switch (labelMetricsKey)
            {
                case LabelMetrics.TextRect:
                    // If the plain Text is empty, the measurement falls back to the attributed
                    // string's characters.
                    var text = Text;
                    if (string.IsNullOrEmpty(text))
                    {
                        text = AttributedText.Value;
                    }

                    // StringSize measures the text as one line in the given font, so wrapped text
                    // gives a rectangle wider than the label shows.
                    var textSize = new NSString(text).StringSize(font);
                    var textRect = new CGRect(rootRect.X, rootRect.Y, textSize.Width, textSize.Height);

                    DrawRect(textRect, rootRect, AppColors.PeacotkBlue);
                    break;
                case LabelMetrics.LetterRect:
                    // An empty attributed string has no first letter to outline.
                    if (string.IsNullOrEmpty(AttributedText.Value))
                    {
                        break;
                    }

                    // Only the first character is measured; its width and height set the red
                    // overlay's size.
                    var firstLetter = AttributedText.Value.First().ToString();
                    var firstLetterSize = new NSString(firstLetter).StringSize(font);
                    var letterRect = new CGRect(
                                         rootRect.X,
                                         rootRect.Y,
                                         firstLetterSize.Width,
                                         firstLetterSize.Height);

                    DrawRect(letterRect, rootRect, AppColors.RedPink);
                    break;
                case LabelMetrics.IntrinsicRect:
                    // The intrinsic size is drawn from the text rectangle's origin, so it can
                    // extend past the label's bounds.
                    var intrinsicContentSize = IntrinsicContentSize;
                    var intrinsicContentRect = new CGRect(
                                                   rootRect.X,
                                                   rootRect.Y,
                                                   intrinsicContentSize.Width,
                                                   intrinsicContentSize.Height);

                    DrawRect(intrinsicContentRect, rootRect, AppColors.TomatoRed);
                    break;
                default: return;
            }
        }

        private void DrawRect(CGRect rectToDraw, CGRect rootRect, UIColor color)
        {
            const float lineWidth = 1F;
            // A stroke is centred on its path, so moving the path by half the line width keeps a
            // 1-point line on whole points: a rectangle at 0 is drawn at 0.5 and its stroke covers
            // 0 to 1.
            const float offset = lineWidth / 2f;

            // The measured rectangle is truncated to whole points, for example 12.7 wide becomes
            // 12.
            int rx = (int)rectToDraw.X;
            int ry = (int)rectToDraw.Y;
            int rWidth = (int)rectToDraw.Width;
            int rHeight = (int)rectToDraw.Height;

            const float opVis = .25f;
            using (UIBezierPath rectangle = UIBezierPath.FromRect(
                new CGRect(rootRect.X + offset + rx, rootRect.Y + offset + ry, rWidth, rHeight)))
            {
                // The fill is the stroke color at 25 percent opacity.
                var fillColor = color.ColorWithAlpha(opVis);

                rectangle.LineWidth = lineWidth;
                color.SetStroke();
                fillColor.SetFill();
                rectangle.Stroke();
                // The fill is drawn after the stroke, so it tints the inner half of the outline.
                rectangle.Fill();
            }
        }
    }
}
