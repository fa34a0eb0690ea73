/*
 * Applies theme colors, line limits, fonts, state-dependent colors and HTML to Android TextViews,
 * and estimates the pixel size a text needs. CalculateRequiredTextViewSize builds a standalone
 * TextPaint with the view's typeface and the given size. It takes the larger of advance width and
 * glyph-bound width, and the larger of glyph-bound height and font-metric height. Each value
 * passes through DpToPx, which depends on the current activity. The two-color
 * SetTextColorsForStates overload builds a pressed/not-pressed map and defers to the dictionary
 * overload.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Text;
using Android.Util;
using Android.Widget;
using AndroidX.Core.Widget;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.Services.Themes;
using FenvaRex.Mobile.Droid.UILibrary;
using SOLRIRO.FenvaRex.Common.Extensions;
using NLog;
namespace FenvaRex.Mobile.Droid.Extensions.TextViewExtensions
{
    public static class TextViewExtensions
    {
        public static void SetTextColor(this TextView view, string colorKey)
        {
            view.SetTextColor(ThemeRepositoryLocator.Repository[colorKey].ToAndroidColor());
        }

        public static void SetMaxNumberOfLines(this TextView textView, int maxLines)
        {
            // int.MinValue means leave the current limit alone, and 0 means no limit: 0 becomes
            // int.MaxValue, while 3 stays 3.
            if (maxLines == int.MinValue) { return; }
            maxLines = maxLines == 0 ? int.MaxValue : maxLines;
            textView?.SetMaxLines(maxLines);
        }

        public static (int width, int height) CalculateRequiredTextViewSize(this TextView textView, float fontSize, float fontSizeAdjustment = 0)
        {
            // Null or empty text needs no space, so all measuring is skipped.
            if (textView.Text.IsNullOrEmpty())
            {
                return (0, 0);
            }

            var textPaint = textView.CreateTextPaint(fontSize, fontSizeAdjustment);
            var bounds = textPaint.GetTextBounds(textView.Text);
            var requiredTextWidth = DpToPx((int)Math.Ceiling(textPaint.MeasureText(textView.Text)));
            var requiredBoundsWidth = DpToPx(bounds.Width());
            // Traced with bounds top -20 and bottom 5: the height is 25, so this gives 5 + 25 = 30
            // before conversion.
            var requiredBoundsBottom = DpToPx(bounds.Bottom + bounds.Height());
            var requiredTextViewHeight = textPaint.GetTheoreticallyMaxTextHeight(textView.IncludeFontPadding);
            var requiredTextViewWith = Math.Max(requiredTextWidth, requiredBoundsWidth);
            var requiredTextViewHeightWithBounds = Math.Max(requiredBoundsBottom, requiredTextViewHeight);

            return (requiredTextViewWith, requiredTextViewHeightWithBounds);
        }

        public static void SetTextStyle(this TextView textView, string font, int fontSize, Context context, int maxLines = 1,
                                             bool autoScale = false, int minFontSize = 2, int fontGranularity = 1)
        {
            textView.Typeface = context.GetTypeface(font);
            textView.SetMaxLines(maxLines);
            // The size is in scaled pixels, so it follows the user's font scale. The same number
            // is the upper auto-size limit below.
            textView.SetTextSize(ComplexUnitType.Sp, fontSize);

            if (autoScale)
            {
                // Text shrinks in steps of fontGranularity sp, from fontSize down to minFontSize,
                // to fit the view. For example, 14, 2 and 1 allow 14, 13, down to 2 sp.
                TextViewCompat.SetAutoSizeTextTypeUniformWithConfiguration(
                    textView,
                    minFontSize,
                    fontSize,
                    fontGranularity,
                    (int)ComplexUnitType.Sp);
            }
            else
            {
                // Disabling auto-size explicitly means an auto-size setting left by an earlier
                // call on the same view stops applying.
                TextViewCompat.SetAutoSizeTextTypeWithDefaults(textView, TextViewCompat.AutoSizeTextTypeNone);
            }
        }

        public static void SetTextColorsForStates(this TextView textView, IDictionary<int, Android.Graphics.Color> colorsForStates)
        {
            if (colorsForStates == null)
            {
                return;
            }

            // Each key becomes a one-element state set, and a negative id matches when that state
            // is absent. ColorStateList uses the first set that matches, so entries are tried in
            // Keys order.
            var states = colorsForStates.Keys.Select(state => new[] { state }).ToArray();
            // Values enumerate in the same order as Keys, which keeps each color paired with its
            // state.
            var colors = colorsForStates.Values.Select(color => (int)color).ToArray();
            // This sets the text colour for each state.
            textView.SetTextColor(new ColorStateList(states, colors));
        }

        public static void SetTextColorsForStates(this TextView textView, Android.Graphics.Color normalColor, Android.Graphics.Color pressedColor)
        {
            // -StatePressed matches every non-pressed state, so one of the two colors always
            // applies.
            textView.SetTextColorsForStates(new Dictionary<int, Android.Graphics.Color>
            {
                {-Android.Resource.Attribute.StatePressed, normalColor},
                {Android.Resource.Attribute.StatePressed, pressedColor}
            });
        }

        public static void SetLabelStyleIfNotNull(this CiTextView textView, LabelStyle labelStyle)
        {
            if (textView != null)
            {
                textView.LabelStyle = labelStyle;
            }
        }

        public static void SetTextIfNotNull(this TextView textView, string text)
        {
            if (textView != null)
            {
                textView.Text = text;
            }
        }

        public static void SetHtmlText(this TextView textView, string htmlText)
        {
            // https://stackoverflow.com/a/37905045
            var styledText = Html.FromHtml(htmlText, FromHtmlOptions.ModeCompact);
            // The Spannable buffer type keeps the parsed styling spans attached to the text and
            // editable after it is set.
            textView.SetText(styledText, TextView.BufferType.Spannable);
        }

        private static int DpToPx(int dp)
        {
            // The conversion goes through the current activity, so an activity must be current
            // when this runs.
            return Microsoft.Maui.ApplicationModel.Platform.CurrentActivity.DpToPx(dp);
        }

        private static int GetTheoreticallyMaxTextHeight(this Android.Text.TextPaint textPaint, bool includeFontPadding)
        {
            var fontMetrics = textPaint.GetFontMetrics();

            // Top and Bottom include the font's extra padding, while Ascent and Descent do not.
            // Top and Ascent are negative, hence Abs. For example, top -12.3 and bottom 3.2 give
            // 13 + 4 = 17 before conversion.
            var ascentMetric = includeFontPadding
            ? System.Math.Ceiling(System.Math.Abs(fontMetrics.Top))
            : System.Math.Ceiling(System.Math.Abs(fontMetrics.Ascent));

            var descentMetric = includeFontPadding
            ? System.Math.Ceiling(fontMetrics.Bottom)
            : System.Math.Ceiling(fontMetrics.Descent);

            var requiredHeightMetric = ascentMetric + descentMetric;
            return DpToPx((int)requiredHeightMetric);
        }

        private static TextPaint CreateTextPaint(this TextView textView, float fontSize, float fontSizeAdjustment)
        {
            var textPaint = new TextPaint();
            textPaint.SetTypeface(textView.Typeface);
            // TextPaint.TextSize is in pixels, and no scaled-pixel conversion is applied here.
            textPaint.TextSize = fontSize + fontSizeAdjustment;
            return textPaint;
        }

        private static Rect GetTextBounds(this TextPaint textPaint, string text)
        {
            var bounds = new Rect();
            textPaint.GetTextBounds(text, 0, text.Length, bounds);
            return bounds;
        }
    }
}
