/*
 * One-way binding that colours a UIButton's image with a bound UIColor, registered under
 * "ImageView".
 */
using FenvaRex.Mobile.UILibrary;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Binding.Bindings.Target.Construction;
using UIKit;

namespace FenvaRex.Mobile.iOS.Bindings
{
    public class UIButtonImageTintBinding : MvxTargetBinding<UIButton, UIColor>
    {
        public UIButtonImageTintBinding(UIButton target)
            : base(target)
        {
        }

        protected override void SetValue(UIColor value)
        {
            // The current image is set again in template rendering mode before TintColor is
            // assigned, because UIKit draws template images using the tint color. A button with no
            // image gets null for the normal state.
            Target.SetImage(Target.CurrentImage != null ? Target.CurrentImage.ImageWithRenderingMode(UIImageRenderingMode.AlwaysTemplate) : null, UIControlState.Normal);
            Target.TintColor = value;
        }

        public static void Register(IMvxTargetBindingFactoryRegistry registry)
        {
            registry.RegisterFactory(new MvxCustomBindingFactory<UIButton>(nameof(Target.ImageView), view => new UIButtonImageTintBinding(view)));
        }
    }
}
