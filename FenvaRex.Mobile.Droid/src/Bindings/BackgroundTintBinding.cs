/*
 * Tints a view's background with a bound Color. The color is wrapped in a single-color
 * ColorStateList, so every state of the background gets the same tint. The binding is registered
 * under the BackgroundTint name.
 */
using Android.Content.Res;
using Android.Graphics;
using Android.Views;
using FenvaRex.Mobile.Droid.Bindings.Base;
using MvvmCross.Binding;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Binding.Bindings.Target.Construction;
using System;

namespace FenvaRex.Mobile.Droid.Bindings
{
    public class BackgroundTintBinding : CiAndroidTargetBinding
    {
        public const string BindingName = "BackgroundTint";

        private readonly View _view;

        public BackgroundTintBinding(View view) : base(view)
        {
            _view = view;
        }

        public override Type TargetValueType => typeof(Color);

        public override MvxBindingMode DefaultMode => MvxBindingMode.TwoWay;

        protected override void SetValueImpl(object target, object value)
        {
            // Anything other than a Color, null included, keeps the current tint.
            if (value is not Color color)
            {
                return;
            }

            // ColorStateList.ValueOf builds a list with one color that matches every state.
            _view.BackgroundTintList = ColorStateList.ValueOf(color);
        }

        public static void Register(IMvxTargetBindingFactoryRegistry registry)
        {
            registry.RegisterFactory(new MvxCustomBindingFactory<View>(BindingName, view => new BackgroundTintBinding(view)));
        }
    }
}
