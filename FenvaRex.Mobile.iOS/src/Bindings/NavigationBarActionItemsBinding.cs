/*
 * One-way binding that turns a NavigationBarActions value into the left and right bar button items
 * of a UINavigationItem, registered as "NavActionItems".
 */
using FenvaRex.Mobile.Core.Models.Common;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Binding.Bindings.Target.Construction;
using UIKit;
using System.Linq;

namespace FenvaRex.Mobile.iOS.Bindings
{
    public class NavigationBarActionItemsBinding : MvxTargetBinding<UINavigationItem, NavigationBarActions>
    {
        public NavigationBarActionItemsBinding(UINavigationItem target)
            : base(target)
        {
        }

        protected override void SetValue(NavigationBarActions value)
        {
            // A null value, or a null action list on either side, clears that side. Otherwise each
            // action is converted with ToBarButtonItem, building new item arrays on every update.
            Target.LeftBarButtonItems = value == null ? null : (value.LeftActions?.Select(a => a.ToBarButtonItem()).ToArray());
            Target.RightBarButtonItems = value == null ? null : (value.RightActions?.Select(a => a.ToBarButtonItem()).ToArray());
        }

        public static void Register(IMvxTargetBindingFactoryRegistry registry)
        {
            registry.RegisterFactory(new MvxCustomBindingFactory<UINavigationItem>("NavActionItems", view => new NavigationBarActionItemsBinding(view)));
        }
    }
}
