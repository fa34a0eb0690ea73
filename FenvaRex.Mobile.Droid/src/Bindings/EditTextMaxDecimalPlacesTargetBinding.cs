/*
 * Limits how many decimal places an EditText accepts, using a bound integer. The constructor
 * creates one DecimalInputFilterListenerWithTextWatcher for the field and appends it to the
 * existing input filters. Each bound value only updates that filter's MaxDecimalPlaces, so the
 * filter is built once per binding.
 */
using System.Linq;
using Android.Text;
using Android.Widget;
using FenvaRex.Mobile.Droid.Bindings.Base;
using FenvaRex.Mobile.Droid.Listeners;
using MvvmCross.Binding.Bindings.Target.Construction;

namespace FenvaRex.Mobile.Droid.Bindings
{
    public class EditTextMaxDecimalPlacesTargetBinding : CiAndroidTargetBinding<EditText, int>
    {
        private const string BindingName = "MaxDecimalPlaces";
        private readonly DecimalInputFilterListenerWithTextWatcher _filter;

        public EditTextMaxDecimalPlacesTargetBinding(EditText target, bool allowNegative = false)
            : base(target)
        {
            // The earlier filters are copied first so that adding this one does not drop them.
            var filters = target.GetFilters()!.ToList();
            _filter = DecimalInputFilterListenerWithTextWatcher.Create(target, allowNegative);
            filters.Add(_filter);
            target.SetFilters(filters.ToArray());
        }

        protected override void SetValueImpl(EditText target, int value)
        {
            _filter.MaxDecimalPlaces = value;
        }

        public static void Register(IMvxTargetBindingFactoryRegistry registry)
        {
            registry.RegisterCustomBindingFactory<EditText>(BindingName,
                et => new EditTextMaxDecimalPlacesTargetBinding(et));
        }
    }
}
