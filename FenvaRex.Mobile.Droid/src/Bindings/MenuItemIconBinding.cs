/*
 * Replaces a menu item's icon from a bound value, which may be a resource id, a drawable name or a
 * Drawable. Whatever colour filter the old icon carried is kept on the new one. Values of any
 * other type are ignored.
 */
using System;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using FenvaRex.Mobile.Droid.Bindings.Base;
using FenvaRex.Mobile.Droid.Extensions;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Binding.Bindings.Target.Construction;

namespace FenvaRex.Mobile.Droid.Bindings
{
    public class MenuItemIconBinding : CiAndroidTargetBinding
    {
        public const string BindingName = "MenuItemIcon";

        private readonly IMenuItem _menuItem;

        public MenuItemIconBinding(IMenuItem menuItem)
            : base(menuItem)
        {
            _menuItem = menuItem;
        }

        public override Type TargetValueType => typeof(object);

        public override MvvmCross.Binding.MvxBindingMode DefaultMode => MvvmCross.Binding.MvxBindingMode.OneWay;

        protected override void SetValueImpl(object target, object value)
        {
            // The bound item is read from the Target property, so neither the target argument nor
            // the _menuItem field is consulted.
            if (Target is not IMenuItem menuItem)
            {
                return;
            }

            // The filter is captured before SetIcon replaces the drawable; without this step the
            // new icon would show untinted. If there was no icon before, null is reapplied and the
            // new icon stays unfiltered.
            var colorFilter = menuItem.Icon?.ColorFilter;

            switch (value)
            {
                case int res:
                    menuItem.SetIcon(res);
                    menuItem.Icon.SetColorFilter(colorFilter);
                    break;
                case string drawableName:
                    // The name is resolved by the GetDrawable extension on the application
                    // context.
                    var namedDrawable = AndroidGlobals.ApplicationContext.GetDrawable(drawableName);
                    menuItem.SetIcon(namedDrawable);
                    menuItem.Icon.SetColorFilter(colorFilter);
                    break;
                case Drawable drawable:
                    menuItem.SetIcon(drawable);
                    menuItem.Icon.SetColorFilter(colorFilter);
                    break;
            }
        }

        public static void Register(IMvxTargetBindingFactoryRegistry registry)
        {
            registry.RegisterFactory(
                new MvxCustomBindingFactory<IMenuItem>(
                    BindingName,
                    menuItem => new MenuItemIconBinding(menuItem)));
        }
    }
}
