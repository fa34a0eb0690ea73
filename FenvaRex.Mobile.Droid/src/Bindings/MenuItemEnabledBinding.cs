/*
 * Enables or disables a menu item from a bound bool under the name MenuItemEnabled, with one
 * binding for each IMenuItem.
 */
using System;
using Android.Views;
using FenvaRex.Mobile.Droid.Bindings.Base;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Binding.Bindings.Target.Construction;

namespace FenvaRex.Mobile.Droid.Bindings
{
    public class MenuItemEnabledBinding : CiAndroidTargetBinding
    {
        public const string BindingName = "MenuItemEnabled";

        private readonly IMenuItem _menuItem;

        public MenuItemEnabledBinding(IMenuItem menuItem)
            : base(menuItem)
        {
            _menuItem = menuItem;
        }

        public override Type TargetValueType => typeof(bool);

        public override MvvmCross.Binding.MvxBindingMode DefaultMode => MvvmCross.Binding.MvxBindingMode.OneWay;

        protected override void SetValueImpl(object target, object value)
        {
            // Unboxing requires a bool. A null value makes this line throw NullReferenceException
            // and any other type throws InvalidCastException; neither is skipped as in the colour
            // bindings.
            _menuItem.SetEnabled((bool)value);
        }

        public static void Register(IMvxTargetBindingFactoryRegistry registry)
        {
            registry.RegisterFactory(
                new MvxCustomBindingFactory<IMenuItem>(
                    BindingName,
                    menuItem => new MenuItemEnabledBinding(menuItem)));
        }
    }
}
