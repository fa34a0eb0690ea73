/*
 * Sets a Button's corner radius from a bound integer text in dp and keeps or adds a touch ripple.
 * When the background is already a RippleDrawable, SetValueImpl keeps that ripple and only updates
 * the radius of its layer 0, so a shape set by ButtonBorderColorBinding survives. Otherwise it
 * reuses a plain GradientDrawable background or creates one, then wraps it in a new white ripple.
 */
using System;
using Android.Graphics.Drawables;
using Android.Widget;
using FenvaRex.Mobile.Droid.Bindings.Base;
using FenvaRex.Mobile.Droid.Extensions;
using MvvmCross.Binding;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Binding.Bindings.Target.Construction;

namespace FenvaRex.Mobile.Droid.Bindings
{
    public class ButtonRadiusBinding : CiAndroidTargetBinding
    {
        private readonly Button _button;
        public const string BindingName = "ButtonRadius";

        public ButtonRadiusBinding(Button button) : base(button)
        {
            _button = button;
        }

        public override Type TargetValueType => typeof(Android.Graphics.Color);
        public override MvxBindingMode DefaultMode => MvxBindingMode.TwoWay;

        protected override void SetValueImpl(object target, object value)
        {
            // Values that are not text, are empty or are not integers, such as "8dp", are ignored
            // and leave the background unchanged.
            if (value is not string valueString)
                return;

            if (string.IsNullOrEmpty(valueString))
                return;

            if (!int.TryParse(valueString, out var result))
                return;

            var radiusInPx = _button.Context!.DpToPx(result);
            if (_button.Background is RippleDrawable ripple)
            {
                // A ripple whose first layer is not a GradientDrawable is left untouched.
                if (ripple.GetDrawable(0) is GradientDrawable g)
                    g.SetCornerRadius(radiusInPx);
            }
            else
            {
                // Any other kind of background, such as a ColorDrawable, is dropped here in favour
                // of a new empty GradientDrawable.
                var gradient = _button.Background as GradientDrawable ?? new GradientDrawable();

                gradient.SetCornerRadius(radiusInPx);

                var newRipple = new RippleDrawable(
                    Android.Content.Res.ColorStateList.ValueOf(Android.Graphics.Color.White),
                    gradient,
                    new ColorDrawable(Android.Graphics.Color.Aquamarine));

                _button.Background = newRipple;
            }
        }

        public static void Register(IMvxTargetBindingFactoryRegistry registry)
        {
            registry.RegisterFactory(
                new MvxCustomBindingFactory<Button>(BindingName, button => new ButtonRadiusBinding(button)));
        }
    }
}
