/*
 * Registers the decimal-places filter under NegativeMaxDecimalPlaces with negative numbers
 * allowed, by passing true to the base constructor.
 */
using Android.Widget;
using MvvmCross.Binding.Bindings.Target.Construction;

namespace FenvaRex.Mobile.Droid.Bindings
{
    public class EditTextNegativeMaxDecimalPlacesTargetBinding : EditTextMaxDecimalPlacesTargetBinding
    {
        private const string BindingName = "NegativeMaxDecimalPlaces";
        
        public EditTextNegativeMaxDecimalPlacesTargetBinding(EditText target) : base(target, true)
        {
        }
        
        /// <summary>
        /// The new keyword hides the base Register, so calling this method registers only the
        /// negative variant.
        /// </summary>
        public static new void Register(IMvxTargetBindingFactoryRegistry registry)
        {
            registry.RegisterCustomBindingFactory<EditText>(BindingName, editText => new EditTextNegativeMaxDecimalPlacesTargetBinding(editText));
        }
    }
}
