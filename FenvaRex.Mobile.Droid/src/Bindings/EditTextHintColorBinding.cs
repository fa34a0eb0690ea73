/*
 * Sets the hint text color of an EditText from a bound color, in one direction only; Register adds
 * the factory under TextColorHint.
 */
using System;
using Android.Widget;
using FenvaRex.Mobile.Droid.Bindings.Base;
using MvvmCross.Binding;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Binding.Bindings.Target.Construction;

namespace FenvaRex.Mobile.Droid.Bindings
{
    public class EditTextHintColorBinding : CiAndroidTargetBinding
    {
        private readonly EditText _editText;
        public const string BindingName = "TextColorHint";
        
        public EditTextHintColorBinding(EditText editText) : base(editText)
        {
            _editText = editText;
        }

        public override Type TargetValueType => typeof(Android.Graphics.Color);
        public override MvxBindingMode DefaultMode => MvxBindingMode.OneWay;

        protected override void SetValueImpl(object target, object value)
        {
            // Non-color values, null included, leave the hint color as it is.
            if (value is not Android.Graphics.Color color)
                return;
            
            // This overload applies the one color to the hint in every state.
            _editText.SetHintTextColor(color);
        }

        public static void Register(IMvxTargetBindingFactoryRegistry registry)
        {
            registry.RegisterFactory(
                new MvxCustomBindingFactory<EditText>(BindingName, editText => new EditTextHintColorBinding(editText)));
        }
    }
}
