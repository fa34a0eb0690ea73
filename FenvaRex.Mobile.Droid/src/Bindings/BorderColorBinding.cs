/*
 * Passes a bound border color, together with its parameter string, to the SetBorderTheme view
 * extension. The binding is registered under the BorderColor name.
 */
using Android.Graphics;
using Android.Views;
using FenvaRex.Mobile.Droid.Bindings.Base;
using FenvaRex.Mobile.Droid.Extensions;
using MvvmCross.Binding;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Binding.Bindings.Target.Construction;
using System;

namespace FenvaRex.Mobile.Droid.Bindings
{
    public class BorderColorBinding : CiAndroidTargetBinding
    {
        public const string BindingName = "BorderColor";

        private readonly View _view;

        public BorderColorBinding(View view) : base(view)
        {
            _view = view;
        }

        public override Type TargetValueType => typeof(Color);

        public override MvxBindingMode DefaultMode => MvxBindingMode.TwoWay;

        protected override void SetValueImpl(object target, object value)
        {
            // The value has to deconstruct into a Color and a string, such as a (Color, string)
            // tuple. TargetValueType still reports Color. Any value that does not match leaves the
            // border as it is.
            if (value is not (Color color, string parameters))
            {
                return;
            }

            _view.SetBorderTheme(color, parameters);
        }

        public static void Register(IMvxTargetBindingFactoryRegistry registry)
        {
            registry.RegisterFactory(new MvxCustomBindingFactory<View>(BindingName, view => new BorderColorBinding(view)));
        }
    }
}
