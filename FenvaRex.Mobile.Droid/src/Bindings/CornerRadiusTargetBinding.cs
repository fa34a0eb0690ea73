/*
 * Rounds the corners of any View's background from a bound value. TryGetRadius turns the value
 * into pixels: first as an integer in dp through DpToPx, and otherwise as a dimension name looked
 * up in the application resources. SetValueImpl then creates a GradientDrawable if the view has no
 * background and sets the radius on it. A background of any other drawable type is left alone.
 */
using System;
using Android.Graphics.Drawables;
using Android.Views;
using FenvaRex.Mobile.Droid.Bindings.Base;
using FenvaRex.Mobile.Droid.Extensions;
using MvvmCross.Binding;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Binding.Bindings.Target.Construction;
using NLog;

namespace FenvaRex.Mobile.Droid.Bindings
{
    public class CornerRadiusTargetBinding : CiAndroidTargetBinding
    {
        private readonly View _view;
        public const string BindingName = "CornerRadius";

        private static Logger AnotarLogger = LogManager.GetLogger("FenvaRex.Mobile.Droid.Bindings.CornerRadiusTargetBinding");

        public CornerRadiusTargetBinding(View view) : base(view)
        {
            _view = view;
        }

        public override Type TargetValueType => typeof(int);
        public override MvxBindingMode DefaultMode => MvxBindingMode.OneWay;

        protected override void SetValueImpl(object target, object value)
        {
            // An unusable value leaves the view unchanged; if the resource lookup threw, a warning
            // has already been logged.
            if (!TryGetRadius(value, out var radiusInPx))
                return;
            
            if (_view.Background == null)
                _view.Background = new GradientDrawable();

            if (_view.Background is not GradientDrawable gradientDrawable)
                return;

            gradientDrawable.SetCornerRadius(radiusInPx);
        }

        private bool TryGetRadius(object value, out int radiusInPx)
        {
            // Any object is accepted through its text form, so an int 12 and the string "12" both
            // give 12 dp.
            var valueString = value.ToString()!;
            
            if (int.TryParse(valueString, out var radiusInDp))
            {
                radiusInPx = _view.Context!.DpToPx(radiusInDp);
                return true;
            }

            return TryGetDimensionPixelSize(valueString, out radiusInPx);
        }

        private bool TryGetDimensionPixelSize(string name, out int dimension)
        {
            try
            {
                // Any exception from this lookup is caught, logged as a warning and reported as
                // false with a dimension of 0.
                dimension = AndroidGlobals.ApplicationContext.Resources!.GetDimensionPixelSize(name);
                return true;
            }
            catch (Exception e)
            {
                AnotarLogger.WarnException("Method: 'Boolean TryGetDimensionPixelSize(String, Int32&)'. Line: ~67. " + e.Message, e);
                dimension = 0;
                return false;
            }
        }

        public static void Register(IMvxTargetBindingFactoryRegistry registry)
        {
            registry.RegisterFactory(new MvxCustomBindingFactory<View>(BindingName, view => new CornerRadiusTargetBinding(view)));
        }
    }
}
