/*
 * Renders a bound HTML string in a text view. On Android N and later, eight-digit colors in the
 * markup are first flattened into six-digit colors by compositing them over the nearest solid
 * background behind the view. Older versions parse the markup directly with Html.FromHtml and no
 * color rewriting.
 */
using System.Text.RegularExpressions;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;
using FenvaRex.Mobile.Droid.Bindings.Base;
using FenvaRex.Mobile.Droid.Extensions.TextViewExtensions;
using MvvmCross.Binding;
using AndroidX.Core.Graphics;
using MvvmCross.Binding.Bindings.Target.Construction;
using Java.Lang;
using Build = Android.OS.Build;
using ICharSequence = Java.Lang.ICharSequence;

namespace FenvaRex.Mobile.Droid.Bindings
{
    public class TextViewHtmlTextTargetBinding : CiAndroidTargetBinding<TextView, string>
    {
        public const string BindingName = "HtmlText";

        public TextViewHtmlTextTargetBinding(TextView target) : base(target)
        {
        }

        public override MvxBindingMode DefaultMode => MvxBindingMode.OneWay;
        
        protected override void SetValueImpl(TextView target, string? value)
        {
            // Null or empty input clears the text instead of leaving the previous content.
            if (string.IsNullOrEmpty(value))
            {
                Target.SetText(string.Empty, TextView.BufferType.Spannable);
                return;
            }

            if (Build.VERSION.SdkInt >= BuildVersionCodes.N)
            {
                value = ReplaceArgbWithRgb(value);
                Target.SetHtmlText(value);
                return;
            }

            Target.SetText(Html.FromHtml(value), TextView.BufferType.Spannable);
        }

        /// <summary>
        /// Only uppercase eight-digit hex colors match, so lowercase ones pass through unchanged.
        /// Each match is composited over the background and written back without its alpha. For
        /// example, #80000000 over white composites to 0xFF7F7F7F, whose hex string ffxxxxxx gives
        /// #7f7f7f after Substring(2, 6). Replace updates every occurrence of that color string at
        /// once.
        /// </summary>
        private string ReplaceArgbWithRgb(string value)
        {
            var matches = Regex.Matches(value, @"#(?<argb>[0-9A-F]{8})");

            if (matches.Count > 0)
            {
                var background = GetBackground(Target);
                foreach (Match match in matches)
                {
                    var argb = Integer.ToHexString(ColorUtils.CompositeColors(Color.ParseColor(match.Value), background));
                    value = value.Replace(match.Value, $"#{argb.Substring(2, 6)}");
                }
            }

            return value;
        }

        /// <summary>
        /// Walks up the parent chain until a ColorDrawable background is found. Once a parent is no
        /// longer a View, the walk ends with null and white is used.
        /// </summary>
        private Color GetBackground(View view)
        {
            if (view == null)
            {
                return Color.White;
            }

            return (view.Background as ColorDrawable)?.Color ?? GetBackground(view.Parent as View);
        }

        public static void Register(IMvxTargetBindingFactoryRegistry registry)
        {
            registry.RegisterCustomBindingFactory<TextView>(BindingName, tv => new TextViewHtmlTextTargetBinding(tv));
        }
    }
}
