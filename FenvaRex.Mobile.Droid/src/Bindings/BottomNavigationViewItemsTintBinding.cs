/*
 * Colors a BottomNavigationView's item text and icons from a theme repository that is bound as the
 * value. The activeBottomNavigationColor entry is used for checked items and
 * inactiveBottomNavigationColor for unchecked ones. Both ColorStateLists pair the two state sets
 * in _states with the two ARGB colors by position.
 */
using Android.Content.Res;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Droid.Bindings.Base;
using FenvaRex.Mobile.Droid.Extensions;
using Google.Android.Material.BottomNavigation;
using MvvmCross.Binding;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Binding.Bindings.Target.Construction;
using System;

namespace FenvaRex.Mobile.Droid.Bindings
{
    public class BottomNavigationViewItemsTintBinding : CiAndroidTargetBinding
    {
        public const string BindingName = "ItemsTint";

        private readonly BottomNavigationView _bottomNavigationView;

        /// <summary>
        /// Order matters here. A ColorStateList picks the first set that matches, so the checked
        /// set comes before the negated (not checked) set. colors[i] belongs to _states[i].
        /// </summary>
        private readonly int[][] _states =
        {
            new[] { Android.Resource.Attribute.StateChecked },
            new[] { -Android.Resource.Attribute.StateChecked }
        };

        public BottomNavigationViewItemsTintBinding(BottomNavigationView bottomNavigationView) : base(bottomNavigationView)
        {
            _bottomNavigationView = bottomNavigationView;
        }

        public override Type TargetValueType => typeof(ColorStateList);

        public override MvxBindingMode DefaultMode => MvxBindingMode.OneWay;

        protected override void SetValueImpl(object target, object value)
        {
            // Any other value, null included, leaves the current colors. TargetValueType reports
            // ColorStateList, yet the value read here is the theme.
            if (value is IThemeRepository theme)
            {
                var colors = new[]
                {
                    theme["activeBottomNavigationColor"].ToAndroidColor().ToArgb(),
                    theme["inactiveBottomNavigationColor"].ToAndroidColor().ToArgb()
                };

                _bottomNavigationView.ItemTextColor = new ColorStateList(_states, colors);
                _bottomNavigationView.ItemIconTintList = new ColorStateList(_states, colors);
            }
        }

        public static void Register(IMvxTargetBindingFactoryRegistry registry)
        {
            registry.RegisterFactory(new MvxCustomBindingFactory<BottomNavigationView>(BindingName, view => new BottomNavigationViewItemsTintBinding(view)));
        }
    }
}
