/*
 * One-way binding that sets a UIButton's title color from a bound UIColor, registered as
 * "TextColor". It derives from MvxConvertingTargetBinding, so incoming values pass through that
 * base class before SetValueImpl casts them.
 */
using MvvmCross.Binding.Bindings.Target;
using System;
using MvvmCross.Binding.Bindings.Target.Construction;
using UIKit;

namespace FenvaRex.Mobile.iOS.Bindings
{
    public class UIButtonTextColorBinding : MvxConvertingTargetBinding
    {
        public UIButtonTextColorBinding(object target)
            : base(target)
        {
        }

        public override Type TargetValueType => typeof(UIColor);

        protected override void SetValueImpl(object target, object value)
        {
            UIColor color = (UIColor)value;
            UIButton button = (UIButton)target;
            // Only the normal state is set; UIKit uses the normal-state title color for any other
            // state that has none of its own.
            button.SetTitleColor(color, UIControlState.Normal);
        }

        public static void Register(IMvxTargetBindingFactoryRegistry registry)
        {   
            registry.RegisterFactory(new MvxCustomBindingFactory<UIButton>("TextColor", view => new UIButtonTextColorBinding(view)));
        }
    }
}
