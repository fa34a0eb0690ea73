/*
 * One-way binding that sets the border color of a UIView's layer from a bound UIColor, registered
 * as "BorderColor".
 */
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Binding.Bindings.Target.Construction;
using UIKit;

namespace FenvaRex.Mobile.iOS.Bindings
{
    public class UIViewBorderColorBinding : MvxTargetBinding<UIView, UIColor>
    {        
        public UIViewBorderColorBinding(UIView target)
            : base(target)
        {
        }

        protected override void SetValue(UIColor value)
        {   
            UIView view = Target;
            // The layer needs a CGColor, so the UIColor is converted. The border shows only where
            // the layer's BorderWidth is above zero.
            view.Layer.BorderColor = value.CGColor;
        }

        public static void Register(IMvxTargetBindingFactoryRegistry registry)
        {   
            registry.RegisterFactory(new MvxCustomBindingFactory<UIView>("BorderColor", view => new UIViewBorderColorBinding(view)));
        }
    }
}
