using System.Collections.Generic;
using Android.Text;
using Android.Widget;
using FenvaRex.Mobile.Droid.Bindings.Base;
using MvvmCross.Binding.Bindings.Target.Construction;

namespace FenvaRex.Mobile.Droid.Bindings
{
    /// <summary>
    /// Limits input length by replacing the EditText's length filter.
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
            // Any existing length filter is replaced; other filters, such as a decimal-place filter
            // added by another binding, are kept.
            var filters = new List<IInputFilter>();
            var existing = target.GetFilters();
            if (existing != null)
            {
                foreach (var filter in existing)
                {
                    if (!(filter is InputFilterLengthFilter))
                        filters.Add(filter);
                }
            }
            filters.Add(new InputFilterLengthFilter(value));
            target.SetFilters(filters.ToArray());
        }

        public static void Register(IMvxTargetBindingFactoryRegistry registry)
        {
            registry.RegisterCustomBindingFactory<EditText>(BindingName,
                et => new EditTextMaxLengthTargetBinding(et));
        }
    }
}
