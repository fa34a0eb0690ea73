/*
 * One-way binding that re-applies a UIImageView's current image with a bound tint color,
 * registered as "ImageTint".
 */
using FenvaRex.Mobile.UILibrary;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Binding.Bindings.Target.Construction;
using UIKit;

namespace FenvaRex.Mobile.iOS.Bindings
{
    public class UIImageViewTintBinding : MvxTargetBinding<UIImageView, UIColor>
    {
        public UIImageViewTintBinding(UIImageView target)
            : base(target)
        {
        }

        protected override void SetValue(UIColor value)
        {
            // The image view's current image asset is passed along with the new color. When no
            // image is set, null is passed as the asset.
            Target.SetupIncludingTint(Target.Image != null ? Target.Image.ImageAsset : null, value);
        }

        public static void Register(IMvxTargetBindingFactoryRegistry registry)
        {
            registry.RegisterFactory(new MvxCustomBindingFactory<UIImageView>("ImageTint",
                                                                                   view => new UIImageViewTintBinding(view)));
        }
    }
}
