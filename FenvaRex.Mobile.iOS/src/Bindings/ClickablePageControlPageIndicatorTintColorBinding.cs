/*
 * One-way binding that sets the PageIndicatorTintColor of a ClickablePageControl from a bound
 * UIColor, registered under "PageIndicatorTintColor". It pairs with the current-page binding,
 * which sets the other indicator tint on the same control. Nothing is read back from the control.
 */
using FenvaRex.Mobile.iOS.Controls;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Binding.Bindings.Target.Construction;
using UIKit;

namespace FenvaRex.Mobile.iOS.Bindings
{
    public class ClickablePageControlPageIndicatorTintColorBinding : MvxTargetBinding<ClickablePageControl, UIColor>
    {
        public ClickablePageControlPageIndicatorTintColorBinding(ClickablePageControl target)
            : base(target)
        {
        }

        protected override void SetValue(UIColor value)
        {
            Target.PageIndicatorTintColor = value;
        }

        public static void Register(IMvxTargetBindingFactoryRegistry registry)
        {
            registry.RegisterFactory(new MvxCustomBindingFactory<ClickablePageControl>(nameof(Target.PageIndicatorTintColor), view => new ClickablePageControlPageIndicatorTintColorBinding(view)));
        }
    }
}
