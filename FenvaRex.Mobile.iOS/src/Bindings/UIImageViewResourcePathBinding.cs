/*
 * One-way binding that passes a bound resource path string to the SetupIncludingTint extension on
 * a UIImageView, registered under "Image". Nothing is read back from the view, so values flow only
 * from source to target.
 */
using FenvaRex.Mobile.Libs.Miscellaneous.Extensions;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Binding.Bindings.Target.Construction;
using UIKit;

namespace FenvaRex.Mobile.iOS.Bindings
{
    public class UIImageViewResourcePathBinding : MvxTargetBinding<UIImageView, string>
    {
        public UIImageViewResourcePathBinding(UIImageView target)
            : base(target)
        {
        }

        protected override void SetValue(string value)
        {
            Target.SetupIncludingTint(value);
        }

        public static void Register(IMvxTargetBindingFactoryRegistry registry)
        {
            registry.RegisterFactory(new MvxCustomBindingFactory<UIImageView>(nameof(Target.Image), view => new UIImageViewResourcePathBinding(view)));
        }
    }
}
