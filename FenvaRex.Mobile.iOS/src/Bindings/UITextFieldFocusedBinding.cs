/*
 * Two-way binding between a bool and the focus state of a UITextField, registered under "Text".
 * Editing-begin and editing-end events report true and false to the source. Source writes go to
 * the field's delegate when it implements IResponderDelegate. That delegate's FocusChanged event
 * makes the field become or resign first responder, so focus can be driven from the view model.
 */
using System;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Binding.Bindings.Target.Construction;
using UIKit;

namespace FenvaRex.Mobile.iOS.Bindings
{
    public class UITextFieldFocusedBinding : MvxTargetBinding<UITextField, bool>
    {
        public UITextFieldFocusedBinding(UITextField target)
            : base(target)
        {
        }

        public override void SubscribeToEvents()
        {
            Target.EditingDidBegin += TargetOnEditingDidBegin;
            Target.EditingDidEnd += TargetOnEditingDidEnd;

            // The delegate is checked once, at subscription. Without an IResponderDelegate, only
            // the field-to-source direction works, since SetValue then has nowhere to write.
            if (Target.Delegate is IResponderDelegate)
            {
                (Target.Delegate as IResponderDelegate).FocusChanged += ResponderDelegateOnFocusChanged;
            }
        }

        protected override void SetValue(bool value)
        {
            if (Target.Delegate is IResponderDelegate)
                ((IResponderDelegate)Target.Delegate).IsFocused = value;
        }

        protected override void Dispose(bool isDisposing)
        {
            // With a null Target nothing is detached, and only the base dispose runs.
            if (isDisposing && Target != null)
            {
                Target.EditingDidBegin -= TargetOnEditingDidBegin;
                Target.EditingDidEnd -= TargetOnEditingDidEnd;

                if (Target.Delegate is IResponderDelegate)
                {
                    (Target.Delegate as IResponderDelegate).FocusChanged -= ResponderDelegateOnFocusChanged;
                }
            }

            base.Dispose(isDisposing);
        }

        private void ResponderDelegateOnFocusChanged(object sender, bool newValue)
        {
            if (newValue)
            {
                // Becoming first responder raises EditingDidBegin, which in turn sends true back
                // to the source.
                Target.BecomeFirstResponder();
            }
            else
            {
                Target.ResignFirstResponder();
            }
        }

        private void TargetOnEditingDidEnd(object sender, EventArgs e)
        {
            FireValueChanged(false);
        }

        private void TargetOnEditingDidBegin(object sender, EventArgs e)
        {
            FireValueChanged(true);
        }

        public static void Register(IMvxTargetBindingFactoryRegistry registry)
        {
            registry.RegisterFactory(new MvxCustomBindingFactory<UITextField>(nameof(Target.Text), view => new UITextFieldFocusedBinding(view)));
        }
    }
}
