/*
 * One-way binding that caps a UITextField's text length at a bound int, registered as "MaxLength".
 */
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Binding.Bindings.Target.Construction;
using UIKit;

namespace FenvaRex.Mobile.iOS.Bindings
{
    public class UITextFieldMaxLengthBinding : MvxTargetBinding<UITextField, int>
    {
        public UITextFieldMaxLengthBinding(UITextField target)
            : base(target)
        {
        }

        protected override void SetValue(int value)
        {
            // Each update replaces ShouldChangeCharacters, so any earlier handler on the field is
            // dropped and the latest limit wins.
            Target.ShouldChangeCharacters = (textField, range, replacementString) =>
            {
                // The length after the edit is the current length plus inserted characters minus
                // replaced ones. For example, with "abcd" (4), replacing 1 character by "xy" gives
                // 4 + 2 - 1 = 5, which is rejected when the limit is 4.
                var newLength = textField.Text.Length + replacementString.Length - range.Length;
                return newLength <= value;
            };
        }

        public static void Register(IMvxTargetBindingFactoryRegistry registry)
        {
            registry.RegisterFactory(new MvxCustomBindingFactory<UITextField>("MaxLength", view => new UITextFieldMaxLengthBinding(view)));
        }
    }
}
