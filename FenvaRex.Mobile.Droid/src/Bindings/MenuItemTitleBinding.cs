/*
 * Sets a menu item's title from a bound string under the name MenuItemTitle.
 */
using System;
using Android.Views;
using FenvaRex.Mobile.Droid.Bindings.Base;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Binding.Bindings.Target.Construction;
using static Android.Views.IMenuItemExtensions;

namespace FenvaRex.Mobile.Droid.Bindings
{
    public class MenuItemTitleBinding : CiAndroidTargetBinding
    {
        public const string BindingName = "MenuItemTitle";

        private readonly IMenuItem _menuItem;

        public MenuItemTitleBinding(IMenuItem menuItem)
            : base(menuItem)
        {
            _menuItem = menuItem;
        }

        public override Type TargetValueType => typeof(string);

        public override MvvmCross.Binding.MvxBindingMode DefaultMode => MvvmCross.Binding.MvxBindingMode.OneWay;

        protected override void SetValueImpl(object target, object value)
        {
            // The as cast turns any non-string value into null. An int or other object therefore
            // passes null to SetTitle instead of its text form.
            _menuItem.SetTitle(value as string);
        }

        public static void Register(IMvxTargetBindingFactoryRegistry registry)
        {
            registry.RegisterFactory(
                new MvxCustomBindingFactory<IMenuItem>(
                    BindingName,
                    menuItem => new MenuItemTitleBinding(menuItem)));
        }
    }
}
