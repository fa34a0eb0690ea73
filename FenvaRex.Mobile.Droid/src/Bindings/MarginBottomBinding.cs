/*
 * Sets a view's bottom margin from a bound number under the name MarginBottom.
 */
using Android.Views;
using FenvaRex.Mobile.Droid.Bindings.Base;
using MvvmCross.Binding;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Binding.Bindings.Target.Construction;

namespace FenvaRex.Mobile.Droid.Bindings
{
    public class MarginBottomBinding : CiAndroidTargetBinding
    {
        public const string BindingName = "MarginBottom";

        public MarginBottomBinding(View view)
            : base(view)
        {
        }

        public override System.Type TargetValueType => typeof(double);

        public override MvxBindingMode DefaultMode => MvxBindingMode.Default;

        protected override void SetValueImpl(object target, object value)
        {
            // Only a boxed float is used. Other types return without changing the layout.
            if (value is not float margin)
            {
                return;
            }

            if (target is not View view)
            {
                return;
            }

            // Null layout parameters, or ones without margin support, are left alone.
            if (view.LayoutParameters is not ViewGroup.MarginLayoutParams layoutParams)
            {
                return;
            }

            // The cast truncates toward zero, so 12.7 becomes a 12-pixel margin.
            layoutParams.BottomMargin = (int)margin;
            // Assigning the parameters back makes the view request a new layout. Changing the
            // field alone would not lay the view out again.
            view.LayoutParameters = layoutParams;
        }

        public static void Register(IMvxTargetBindingFactoryRegistry registry)
        {
            registry.RegisterFactory(
                new MvxCustomBindingFactory<View>(BindingName, view => new MarginBottomBinding(view)));
        }
    }
}
