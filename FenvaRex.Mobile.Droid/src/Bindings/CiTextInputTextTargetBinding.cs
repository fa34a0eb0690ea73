/*
 * Keeps the text of a CiTextInput's inner EditText in step with a bound string in both directions.
 * A weak AfterTextChanged subscription made in the constructor reports every edit through
 * FireValueChanged. SetValueImpl writes incoming strings into the field, and Dispose releases the
 * subscription before calling the base.
 */
using Android.Text;
using Android.Widget;
using FenvaRex.Mobile.Droid.Bindings.Base;
using FenvaRex.Mobile.Droid.UILibrary.TextInputs;
using MvvmCross.Binding;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Platforms.Android.WeakSubscription;

namespace FenvaRex.Mobile.Droid.Bindings
{
    public class CiTextInputTextTargetBinding : CiAndroidTargetBinding<CiTextInput, string>
    {
        public const string BindingName = "Text";

        /// <summary>
        /// Kept so that Dispose can release it; because it is weak, it does not keep this binding
        /// alive from the view side.
        /// </summary>
        private MvxAndroidTargetEventSubscription<TextView, AfterTextChangedEventArgs>? _subscription;

        public CiTextInputTextTargetBinding(CiTextInput ciTextInput) : base(ciTextInput)
        {
            _subscription = ((TextView)ciTextInput.EditText).WeakSubscribe<TextView, AfterTextChangedEventArgs>(nameof(EditText.AfterTextChanged), EditTextOnAfterTextChanged);
        }

        public override MvxBindingMode DefaultMode => MvxBindingMode.TwoWay;

        protected override void SetValueImpl(CiTextInput target, string value)
        {
            // Writing the text also raises AfterTextChanged, so the new value is fired back to the
            // source as well.
            Target.EditText.Text = value;
        }

        protected override void Dispose(bool isDisposing)
        {
            _subscription?.Dispose();
            _subscription = null;

            base.Dispose(isDisposing);
        }

        private void EditTextOnAfterTextChanged(object? sender, AfterTextChangedEventArgs e)
        {
            FireValueChanged((sender as EditText)!.Text);
        }

        public static void Register(IMvxTargetBindingFactoryRegistry registry)
        {
            registry.RegisterFactory(new MvxCustomBindingFactory<CiTextInput>(BindingName,
                ciTextInput => new CiTextInputTextTargetBinding(ciTextInput)));
        }
    }
}
