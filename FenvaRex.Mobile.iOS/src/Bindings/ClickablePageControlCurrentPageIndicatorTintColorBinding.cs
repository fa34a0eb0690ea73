/*
 * One-way binding that copies a UIColor from the view model into the CurrentPageIndicatorTintColor
 * of a ClickablePageControl, registered under that property's name. No events are subscribed, so
 * changes made on the control never flow back to the source.
 */
using FenvaRex.Mobile.iOS.Controls;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Binding.Bindings.Target.Construction;
using UIKit;

namespace FenvaRex.Mobile.iOS.Bindings
{
    public class ClickablePageControlCurrentPageIndicatorTintColorBinding : MvxTargetBinding<ClickablePageControl, UIColor>
    {
        public ClickablePageControlCurrentPageIndicatorTintColorBinding(ClickablePageControl target)
            : base(target)
        {
        }

        protected override void SetValue(UIColor value)
        {
            Target.CurrentPageIndicatorTintColor = value;
        }

        public static void Register(IMvxTargetBindingFactoryRegistry registry)
        {
            registry.RegisterFactory(new MvxCustomBindingFactory<ClickablePageControl>(nameof(Target.CurrentPageIndicatorTintColor), view => new ClickablePageControlCurrentPageIndicatorTintColorBinding(view)));
        }
    }
}
