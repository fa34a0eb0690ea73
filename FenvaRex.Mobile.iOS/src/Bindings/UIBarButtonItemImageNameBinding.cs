/*
 * One-way binding that hands a bound image name string to SetupIncludingTint on a UIBarButtonItem,
 * registered under "Image". It is the name-based counterpart of the ImageTint binding, which calls
 * a same-named overload with an existing image asset and a color.
 */
using FenvaRex.Mobile.UILibrary;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Binding.Bindings.Target.Construction;
using UIKit;

namespace FenvaRex.Mobile.iOS.Bindings
{
    public class UIBarButtonItemImageNameBinding : MvxTargetBinding<UIBarButtonItem, string>
    {
        public UIBarButtonItemImageNameBinding(UIBarButtonItem target)
            : base(target)
        {
        }

        protected override void SetValue(string value)
        {
            Target.SetupIncludingTint(value);
        }

        public static void Register(IMvxTargetBindingFactoryRegistry registry)
        {
            registry.RegisterFactory(new MvxCustomBindingFactory<UIBarButtonItem>(nameof(Target.Image),
                                                                                   view =>
                                                                                   new UIBarButtonItemImageNameBinding(view)));
        }
    }
}
