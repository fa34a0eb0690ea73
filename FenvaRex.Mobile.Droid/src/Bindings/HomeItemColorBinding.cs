/*
 * Lets a view model recolour a toolbar's navigation icon through a binding named HomeItemColor.
 * Register adds a factory that gives each bound Toolbar its own instance. SetValueImpl waits 30
 * milliseconds, then tints whatever navigation icon the toolbar holds at that moment.
 */
using System.Threading.Tasks;
using Android.Graphics;
using AndroidX.AppCompat.Widget;
using FenvaRex.Mobile.Droid.Bindings.Base;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Binding.Bindings.Target.Construction;

// ReSharper disable InconsistentNaming

namespace FenvaRex.Mobile.Droid.Bindings
{
    public class HomeItemColorBinding : CiAndroidTargetBinding
    {
        private const string BindingName = "HomeItemColor";
        private readonly Toolbar _toolbar;

        public HomeItemColorBinding(Toolbar toolbar)
            : base(toolbar)
        {
            _toolbar = toolbar;
        }

        public override System.Type TargetValueType => typeof(Color);

        public override MvvmCross.Binding.MvxBindingMode DefaultMode => MvvmCross.Binding.MvxBindingMode.TwoWay;

        /// <summary>
        /// Values that are not a Color are dropped. Because the method is async void, control
        /// returns to the binding engine at the delay, and the tint is applied later.
        /// </summary>
        protected override async void SetValueImpl(object target, object value)
        {
            if (value is not Color color)
            {
                return;
            }

            await Task.Delay(30);

            // SrcAtop paints the colour only where the icon has pixels, so the icon keeps its
            // shape. If the toolbar has no navigation icon, nothing is tinted.
            var porterDuffColorFilter = new PorterDuffColorFilter(color, PorterDuff.Mode.SrcAtop);

            _toolbar.NavigationIcon?.SetColorFilter(porterDuffColorFilter);
        }

        public static void Register(IMvxTargetBindingFactoryRegistry registry)
        {
            registry.RegisterFactory(new MvxCustomBindingFactory<Toolbar>(BindingName,
                view => new HomeItemColorBinding(view)));
        }
    }
}
