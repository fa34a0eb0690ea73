/*
 * Recolours a menu item's icon from a bound Color under the name MenuItemIconColor. The drawing
 * change is delegated to the SetIconColor extension.
 */
using System;
using Android.Graphics;
using Android.Views;
using FenvaRex.Mobile.Droid.Bindings.Base;
using FenvaRex.Mobile.Droid.Extensions.MenuExtensions;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Binding.Bindings.Target.Construction;

namespace FenvaRex.Mobile.Droid.Bindings
{
    public class MenuItemIconColorBinding : CiAndroidTargetBinding
    {
        public const string BindingName = "MenuItemIconColor";

        /// <summary>
        /// Captured at construction. SetValueImpl uses this item rather than its target argument.
        /// </summary>
        private readonly IMenuItem _menuItem;

        public MenuItemIconColorBinding(IMenuItem menuItem)
            : base(menuItem)
        {
            _menuItem = menuItem;
        }

        public override Type TargetValueType => typeof(Color);

        public override MvvmCross.Binding.MvxBindingMode DefaultMode => MvvmCross.Binding.MvxBindingMode.OneWay;

        protected override void SetValueImpl(object target, object value)
        {
            // Non-Color values, null included, return early and keep the icon's current colour.
            if (value is not Color color)
            {
                return;
            }

            _menuItem.SetIconColor(color);
        }

        public static void Register(IMvxTargetBindingFactoryRegistry registry)
        {
            registry.RegisterFactory(
                new MvxCustomBindingFactory<IMenuItem>(
                    BindingName,
                    menuItem => new MenuItemIconColorBinding(menuItem)));
        }
    }
}
