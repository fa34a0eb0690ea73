/*
 * One-way binding that sets a CALayer's BackgroundColor from a bound UIColor, registered for
 * CALayer targets under "BackgroundColor".
 */
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Binding.Bindings.Target.Construction;
using UIKit;
using CoreAnimation;

namespace FenvaRex.Mobile.iOS.Bindings
{
    public class LayerBackgroundColorBinding : MvxTargetBinding<CALayer, UIColor>
    {        
        public LayerBackgroundColorBinding(CALayer target)
            : base(target)
        {
        }

        protected override void SetValue(UIColor value)
        {   
            CALayer layer = Target;
            // CALayer takes a CGColor rather than a UIColor, so the bound color is converted on
            // every update.
            layer.BackgroundColor = value.CGColor;
        }

        public static void Register(IMvxTargetBindingFactoryRegistry registry)
        {   
            registry.RegisterFactory(new MvxCustomBindingFactory<CALayer>("BackgroundColor", calayer => new LayerBackgroundColorBinding(calayer)));
        }
    }
}
