/*
 * Reports whether a CiTextInput's inner EditText has focus, with values flowing only from the view
 * to the source. The constructor weakly subscribes to FocusChange, and OnFocusChange forwards each
 * new state through FireValueChanged. Dispose ends the subscription before base disposal.
 */
using System;
using Android.Text;
using Android.Views;
using Android.Widget;
using FenvaRex.Mobile.Droid.Bindings.Base;
using FenvaRex.Mobile.Droid.UILibrary.TextInputs;
using MvvmCross.Binding;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.WeakSubscription;

namespace FenvaRex.Mobile.Droid.Bindings
{
    public class CiTextInputHasFocusTargetBinding : CiAndroidTargetBinding<CiTextInput, bool>
    {
        public const string BindingName = "HasFocus";

        private IDisposable? _focusSubscription;

        public CiTextInputHasFocusTargetBinding(CiTextInput ciTextInput) : base(ciTextInput)
        {
            _focusSubscription = Target.EditText.WeakSubscribe<EditText, View.FocusChangeEventArgs>(nameof(EditText.FocusChange),
                OnFocusChange);
        }

        /// <summary>
        /// Under OneWayToSource the source pushes no values here, which matches the empty
        /// SetValueImpl.
        /// </summary>
        public override MvxBindingMode DefaultMode => MvxBindingMode.OneWayToSource;

        protected override void SetValueImpl(CiTextInput target, bool value)
        {
        }

        protected override void Dispose(bool isDisposing)
        {
            _focusSubscription?.Dispose();
            _focusSubscription = null;

            base.Dispose(isDisposing);
        }

        private void OnFocusChange(object? sender, View.FocusChangeEventArgs e)
        {
            // This runs both when focus is gained and when it is lost, so the source receives true
            // and false in turn.
            FireValueChanged(e.HasFocus);
        }

        public static void Register(IMvxTargetBindingFactoryRegistry registry)
        {
            registry.RegisterFactory(new MvxCustomBindingFactory<CiTextInput>(BindingName,
                ciTextInput => new CiTextInputHasFocusTargetBinding(ciTextInput)));
        }
    }
}
