/*
 * Colours the indeterminate drawable of a ProgressBar from a bound Color under the name
 * IndeterminateDrawableColorFilter. It sets a colour filter on that drawable rather than a tint
 * list.
 */
using Android.Graphics;
using Android.OS;
using Android.Widget;
using FenvaRex.Mobile.Droid.Bindings.Base;
using MvvmCross.Binding;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Binding.Bindings.Target.Construction;

namespace FenvaRex.Mobile.Droid.Bindings
{
    public class ProgressIndeterminateDrawableColorFilterTargetBinding : CiAndroidTargetBinding
    {
        public const string BindingName = "IndeterminateDrawableColorFilter";
        /// <summary>
        /// Kept from the constructor. SetValueImpl uses it and ignores its target argument.
        /// </summary>
        private readonly ProgressBar _progress;

        public ProgressIndeterminateDrawableColorFilterTargetBinding(ProgressBar progress)
            : base(progress)
        {
            _progress = progress;
        }

        public override System.Type TargetValueType => typeof(Color);

        public override MvvmCross.Binding.MvxBindingMode DefaultMode => MvvmCross.Binding.MvxBindingMode.TwoWay;

        protected override void SetValueImpl(object target, object value)
        {
            // Non-Color values, null included, leave the current filter in place.
            if (value is not Color color)
            {
                return;
            }

            // SrcIn keeps the drawable's alpha and replaces its colour, so the animation keeps its
            // shape and only its colour changes.
            _progress.IndeterminateDrawable.SetColorFilter(color, PorterDuff.Mode.SrcIn);
        }

        public static void Register(IMvxTargetBindingFactoryRegistry registry)
        {
            registry.RegisterFactory(
                new MvxCustomBindingFactory<ProgressBar>(
                    BindingName,
                    view => new ProgressIndeterminateDrawableColorFilterTargetBinding(view)));
        }
    }
}
