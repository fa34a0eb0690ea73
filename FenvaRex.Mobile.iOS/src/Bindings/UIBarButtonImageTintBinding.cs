/*
 * One-way binding that re-tints the image of a UIBarButtonItem from a bound UIColor, registered as
 * "ImageTint".
 */
using FenvaRex.Mobile.UILibrary;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Binding.Bindings.Target.Construction;
using UIKit;

namespace FenvaRex.Mobile.iOS.Bindings
{
    public class UIBarButtonImageTintBinding : MvxTargetBinding<UIBarButtonItem, UIColor>
    {
        public UIBarButtonImageTintBinding(UIBarButtonItem target)
            : base(target)
        {
        }

        protected override void SetValue(UIColor value)
        {
            // The item's current image asset is passed along with the new color. When no image is
            // set, null is passed as the asset.
            Target.SetupIncludingTint(Target.Image != null ? Target.Image.ImageAsset : null, value);
        }

        public static void Register(IMvxTargetBindingFactoryRegistry registry)
        {
            registry.RegisterFactory(new MvxCustomBindingFactory<UIBarButtonItem>("ImageTint",
                                                                                   view =>
                                                                                   new UIBarButtonImageTintBinding(view)));
        }
    }
}
