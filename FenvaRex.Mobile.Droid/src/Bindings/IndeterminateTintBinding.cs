/*
 * Tints the spinning animation of an indeterminate ProgressBar from a bound Color. The generic
 * base hands SetValueImpl an already typed ProgressBar and Color, so no type checks appear here.
 */
using Android.Content.Res;
using Android.Graphics;
using Android.Widget;
using FenvaRex.Mobile.Droid.Bindings.Base;
using MvvmCross.Binding;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Binding.Bindings.Target.Construction;

namespace FenvaRex.Mobile.Droid.Bindings
{
    public class IndeterminateTintBinding : CiAndroidTargetBinding<ProgressBar, Color>
    {
        public const string BindingName = "IndeterminateTint";

        public IndeterminateTintBinding(ProgressBar view)
            : base(view)
        {
        }

        /// <summary>
        /// The colour flows only from the view model to the view.
        /// </summary>
        public override MvxBindingMode DefaultMode => MvxBindingMode.OneWay;

        protected override void SetValueImpl(ProgressBar target, Color value)
        {
            // A single-colour state list applies the same tint in every view state.
            target.IndeterminateTintList = ColorStateList.ValueOf(value);
        }

        public static void Register(IMvxTargetBindingFactoryRegistry registry)
        {
            registry.RegisterFactory(
                new MvxCustomBindingFactory<ProgressBar>(BindingName, view => new IndeterminateTintBinding(view)));
        }
    }
}
