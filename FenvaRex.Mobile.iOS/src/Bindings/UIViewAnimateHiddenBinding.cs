/*
 * One-way binding that fades a UIView before setting Hidden, registered as "AnimateHidden".
 */
using MvvmCross.Binding.Bindings.Target;
using System;
using MvvmCross.Binding.Bindings.Target.Construction;
using UIKit;

namespace FenvaRex.Mobile.iOS.Bindings
{
    public class UIViewAnimateHiddenBinding : MvxTargetBinding<UIView, Boolean>
    {        
        public UIViewAnimateHiddenBinding(UIView target)
            : base(target)
        {
        }

        protected override void SetValue(Boolean value)
        {   
            UIView targetView = Target;
            UIConfiguration uiConfiguration = UIConfiguration.GetInstance();
            // Timing and alphas come from the UIConfiguration instance. For true, the alpha
            // animates linearly to FadeOutAlpha; for false, to FadeInAlpha; both after the
            // configured delay and over the configured duration. Hidden is set to the bound value
            // only in the completion block, after the animation.
            UIView.Animate(
                uiConfiguration.ViewAnimationDuration,
                uiConfiguration.FadeInAnimationDelay,
                UIViewAnimationOptions.CurveLinear,
                () => targetView.Alpha = value ? uiConfiguration.FadeOutAlpha : uiConfiguration.FadeInAlpha,
                () => targetView.Hidden = value
            );
        }

        public static void Register(IMvxTargetBindingFactoryRegistry registry)
        {   
            registry.RegisterFactory(new MvxCustomBindingFactory<UIView>("AnimateHidden", view => new UIViewAnimateHiddenBinding(view)));
        }
    }
}
