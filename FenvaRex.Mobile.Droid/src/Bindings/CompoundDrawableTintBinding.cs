/*
 * Tints the compound drawables of a Button, the icons drawn beside its text, with a bound color.
 * Register adds the factory under BindingName, and each accepted value replaces the previous tint.
 */
using System;
using Android.Widget;
using FenvaRex.Mobile.Droid.Bindings.Base;
using MvvmCross.Binding;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Binding.Bindings.Target.Construction;
using Button = Android.Widget.Button;

namespace FenvaRex.Mobile.Droid.Bindings
{
    public class CompoundDrawableTintBinding : CiAndroidTargetBinding
    {
        private readonly Button _view;
        public const string BindingName = "CompoundDrawableTint";

        public CompoundDrawableTintBinding(Button view) : base(view)
        {
            _view = view;
        }

        public override Type TargetValueType => typeof(Android.Graphics.Color);
        public override MvxBindingMode DefaultMode => MvxBindingMode.TwoWay;

        protected override void SetValueImpl(object target, object value)
        {
            // Non-color values, null included, are skipped and the current tint stays.
            if (value is not Android.Graphics.Color color)
                return;

            // One color in the ColorStateList covers every state and all four compound drawable
            // positions.
            _view.CompoundDrawableTintList = Android.Content.Res.ColorStateList.ValueOf(color);
        }

        public static void Register(IMvxTargetBindingFactoryRegistry registry)
        {
            registry.RegisterFactory(new MvxCustomBindingFactory<Button>(BindingName, view => new CompoundDrawableTintBinding(view)));
        }
    }
}
