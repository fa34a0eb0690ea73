/*
 * One-way binding that recolours a UITextField's placeholder with a bound UIColor, registered as
 * "PlaceholderTextColor".
 */
using FenvaRex.Mobile.iOS.Appearance;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Binding.Bindings.Target.Construction;
using UIKit;

namespace FenvaRex.Mobile.iOS.Bindings
{
    public class UITextFieldPlaceholderTextColorBinding : MvxTargetBinding<UITextField, UIColor>
    {
        public UITextFieldPlaceholderTextColorBinding(UITextField target)
            : base(target)
        {
        }

        protected override void SetValue(UIColor value)
        {
            var attribs = new UIStringAttributes
            {
                ForegroundColor = value,
                Font = Target.Font
            };

            var txt = Target;
            // The existing placeholder text is kept. It is taken from the plain string of the
            // attributed placeholder if there is one, else from Placeholder, else an empty string
            // is used.
            var placeholder = txt.AttributedPlaceholder != null ? (txt.AttributedPlaceholder.Value) : (txt.Placeholder ?? "");

            // The new attributed placeholder carries only the bound color and the field's current
            // font, so any earlier attributes are replaced.
            txt.AttributedPlaceholder = new Foundation.NSAttributedString(placeholder, attribs);
        }

        public static void Register(IMvxTargetBindingFactoryRegistry registry)
        {
            registry.RegisterFactory(new MvxCustomBindingFactory<UITextField>("PlaceholderTextColor", view => new UITextFieldPlaceholderTextColorBinding(view)));
        }
    }
}
