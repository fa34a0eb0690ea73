/*
 * Draws a Button's background as a transparent, outlined shape with a white touch ripple. The
 * bound value pairs a color with text of the form radius_stroke, both in dp. SetValueImpl parses
 * it, builds a new GradientDrawable, wraps it in a RippleDrawable and replaces the background on
 * every accepted value.
 */
using System;
using Android.Graphics.Drawables;
using Android.Widget;
using FenvaRex.Mobile.Droid.Bindings.Base;
using FenvaRex.Mobile.Droid.Extensions;
using MvvmCross.Binding;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Binding.Bindings.Target.Construction;
using Button = Android.Widget.Button;

namespace FenvaRex.Mobile.Droid.Bindings
{
    public class ButtonBorderColorBinding : CiAndroidTargetBinding
    {
        private readonly Button _button;
        public const string BindingName = "ButtonBorderColor";

        public ButtonBorderColorBinding(Button button) : base(button)
        {
            _button = button;
        }

        public override Type TargetValueType => typeof(Android.Graphics.Color);
        public override MvxBindingMode DefaultMode => MvxBindingMode.TwoWay;

        protected override void SetValueImpl(object target, object value)
        {
            // A value other than a (Color, string) pair, or text without two leading integer
            // parts, leaves the background as it is. For (Blue, "8_2") the corners get 8 dp and
            // the border 2 dp, and any parts after the second are ignored.
            if (value is not (Android.Graphics.Color color, string radiusAndStroke) ||
                radiusAndStroke.Split('_') is not { Length: >= 2 } p ||
                !int.TryParse(p[0], out var radius) ||
                !int.TryParse(p[1], out var strokeWidth))
                return;

            var gradient = new GradientDrawable();
            gradient.SetColor(Android.Graphics.Color.Transparent);
            gradient.SetCornerRadius(_button.Context!.DpToPx(radius));
            gradient.SetStroke(_button.Context!.DpToPx(strokeWidth), color);

            // Keeping the gradient as layer 0 lets ButtonRadiusBinding change its radius later
            // without rebuilding the ripple.
            var ripple = new RippleDrawable(
                Android.Content.Res.ColorStateList.ValueOf(Android.Graphics.Color.White),
                gradient,
                new ColorDrawable(Android.Graphics.Color.Red));

            _button.Background = ripple;
        }

        public static void Register(IMvxTargetBindingFactoryRegistry registry)
        {
            registry.RegisterFactory(new MvxCustomBindingFactory<Button>(BindingName, button => new ButtonBorderColorBinding(button)));
        }
    }
}
