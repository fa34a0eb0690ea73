using Android.Text;
using Android.Widget;
using FenvaRex.Mobile.Droid.Bindings.Base;
using MvvmCross.Binding.Bindings.Target.Construction;

namespace FenvaRex.Mobile.Droid.Bindings
{
    /// <summary>
    /// Limits input length by replacing the EditText's filters.
    /// </summary>
    public class EditTextMaxLengthTargetBinding : CiAndroidTargetBinding<EditText, int>
    {
        private const string BindingName = "MaxLength";
        
        public EditTextMaxLengthTargetBinding(EditText target)
            : base(target)
        {
        }

        protected override void SetValueImpl(EditText target, int value)
        {
            // Every filter already on the view is discarded, including any decimal-place filter
            // added by another binding.
            target.SetFilters(new IInputFilter[] { new InputFilterLengthFilter(value) });
        }

        public static void Register(IMvxTargetBindingFactoryRegistry registry)
        {
            registry.RegisterCustomBindingFactory<EditText>(BindingName,
                et => new EditTextMaxLengthTargetBinding(et));
        }
    }
}
