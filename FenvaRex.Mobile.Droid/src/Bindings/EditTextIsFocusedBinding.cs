/*
 * Reports focus changes of an EditText to the source under the name HasFocus. The constructor
 * weakly subscribes to FocusChange, and OnFocusChange forwards each new state through
 * FireValueChanged. Dispose ends the subscription before base disposal. Values arriving from the
 * source change nothing, because SetValueImpl is empty.
 */
using System;
using Android.Views;
using Android.Widget;
using FenvaRex.Mobile.Droid.Bindings.Base;
using MvvmCross.Binding;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Platforms.Android.WeakSubscription;

namespace FenvaRex.Mobile.Droid.Bindings
{
    public class EditTextIsFocusedBinding : CiAndroidTargetBinding<EditText, bool>
    {
        public const string BindingName = "HasFocus";

        /// <summary>
        /// This is set to null after Dispose, so a second Dispose does nothing to it.
        /// </summary>
        private IDisposable? _focusChangeSubscription;

        public EditTextIsFocusedBinding(EditText editText) : base(editText)
        {
            _focusChangeSubscription = Target.WeakSubscribe<EditText, View.FocusChangeEventArgs>(nameof(EditText
                .FocusChange), OnFocusChange);
        }

        public override MvxBindingMode DefaultMode => MvxBindingMode.TwoWay;
        
        protected override void SetValueImpl(EditText target, bool value)
        {
        }

        protected override void Dispose(bool isDisposing)
        {
            _focusChangeSubscription?.Dispose();
            _focusChangeSubscription = null;

            base.Dispose(isDisposing);
        }

        private void OnFocusChange(object? sender, View.FocusChangeEventArgs e)
        {
            // Both gaining and losing focus arrive here, so the source sees true and then false.
            FireValueChanged(e.HasFocus);
        }

        public static void Register(IMvxTargetBindingFactoryRegistry registry)
        {
            registry.RegisterFactory(
                new MvxCustomBindingFactory<EditText>(BindingName, editText => new EditTextIsFocusedBinding(editText)));
        }
    }
}
