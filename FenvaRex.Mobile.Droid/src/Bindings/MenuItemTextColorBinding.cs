/*
 * Recolours a menu item's title text from a bound Color under the name MenuItemTextColor, passing
 * the colour to the SetTextColor extension.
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
    public class MenuItemTextColorBinding : CiAndroidTargetBinding
    {
        public const string BindingName = "MenuItemTextColor";

        /// <summary>
        /// Captured at construction. SetValueImpl writes to this item rather than to its target
        /// argument.
        /// </summary>
        private readonly IMenuItem _menuItem;

        public MenuItemTextColorBinding(IMenuItem menuItem)
            : base(menuItem)
        {
            _menuItem = menuItem;
        }

        public override Type TargetValueType => typeof(Color);

        public override MvvmCross.Binding.MvxBindingMode DefaultMode => MvvmCross.Binding.MvxBindingMode.OneWay;

        protected override void SetValueImpl(object target, object value)
        {
            // Non-Color values, null included, are ignored, so the text keeps its last colour.
            if (value is not Color color)
            {
                return;
            }

            _menuItem.SetTextColor(color);
        }

        public static void Register(IMvxTargetBindingFactoryRegistry registry)
        {
            registry.RegisterFactory(
                new MvxCustomBindingFactory<IMenuItem>(
                    BindingName,
                    menuItem => new MenuItemTextColorBinding(menuItem)));
        }
    }
}
