/*
 * Sets the background colour of a spinner's drop-down popup from a bound Color under the name
 * PopupBackgroundColor.
 */
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Widget;
using FenvaRex.Mobile.Droid.Bindings.Base;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Binding.Bindings.Target.Construction;

namespace FenvaRex.Mobile.Droid.Bindings
{
    public class SpinnerPopupBackgroundColorBinding : CiAndroidTargetBinding
    {
        private const string BindingName = "PopupBackgroundColor";

        /// <summary>
        /// Kept from the constructor. SetValueImpl uses this spinner instead of its target
        /// argument.
        /// </summary>
        private readonly Spinner _spinner;

        public SpinnerPopupBackgroundColorBinding(Spinner spinner)
            : base(spinner)
        {
            _spinner = spinner;
        }

        public override System.Type TargetValueType => typeof(Color);

        public override MvvmCross.Binding.MvxBindingMode DefaultMode => MvvmCross.Binding.MvxBindingMode.TwoWay;

        protected override void SetValueImpl(object target, object value)
        {
            // Non-Color values, null included, leave the popup background unchanged.
            if (value is not Color color)
            {
                return;
            }

            // A new ColorDrawable is made on every update, because the popup background takes a
            // drawable, not a colour.
            _spinner.SetPopupBackgroundDrawable(new ColorDrawable(color));
        }

        public static void Register(IMvxTargetBindingFactoryRegistry registry)
        {
            registry.RegisterFactory(
                new MvxCustomBindingFactory<Spinner>(BindingName,
                    view => new SpinnerPopupBackgroundColorBinding(view)));
        }
    }
}
