/*
 * Fills a View's background with a top-to-bottom fade of a bound color. SetValueImpl keeps the
 * red, green and blue of the color and builds eleven copies whose alpha climbs from 0x00 to 0xFF.
 * It then sets a new vertical GradientDrawable from them, replacing any earlier background.
 */
using System;
using Android.Graphics.Drawables;
using Android.Views;
using FenvaRex.Mobile.Droid.Bindings.Base;
using MvvmCross.Binding;
using MvvmCross.Binding.Bindings.Target.Construction;

namespace FenvaRex.Mobile.Droid.Bindings
{
    public class FadeInBackgroundColorBinding : CiAndroidTargetBinding
    {
        private readonly View _view;
        public const string BindingName = "FadeInBackgroundColor";
        public FadeInBackgroundColorBinding(View view) : base(view)
        {
            _view = view;
        }

        public override Type TargetValueType => typeof(Android.Graphics.Color);
        public override MvxBindingMode DefaultMode => MvxBindingMode.OneWay;

        protected override void SetValueImpl(object target, object value)
        {
            // Non-color values, null included, leave the background unchanged.
            if (value is not Android.Graphics.Color color)
                return;

            // The input's own alpha is discarded. The stops are spread evenly down the view: they
            // rise slowly near the top (0, 5, 20), faster in the middle, and level off near the
            // bottom (235, 245, 255). A red input therefore runs from clear red at the top edge to
            // solid red at the bottom.
            var colors = new int[] 
            {
                new Android.Graphics.Color(color.R, color.G, color.B, (byte)0x00),
                new Android.Graphics.Color(color.R, color.G, color.B, (byte)0x05),
                new Android.Graphics.Color(color.R, color.G, color.B, (byte)0x14),
                new Android.Graphics.Color(color.R, color.G, color.B, (byte)0x3C),
                new Android.Graphics.Color(color.R, color.G, color.B, (byte)0x64),
                new Android.Graphics.Color(color.R, color.G, color.B, (byte)0x96),
                new Android.Graphics.Color(color.R, color.G, color.B, (byte)0xC8),
                new Android.Graphics.Color(color.R, color.G, color.B, (byte)0xE1),
                new Android.Graphics.Color(color.R, color.G, color.B, (byte)0xEB),
                new Android.Graphics.Color(color.R, color.G, color.B, (byte)0xF5),
                new Android.Graphics.Color(color.R, color.G, color.B, (byte)0xFF)
            };

            _view.Background = new GradientDrawable(GradientDrawable.Orientation.TopBottom, colors);
        }

        public static void Register(IMvxTargetBindingFactoryRegistry registry)
        {
            registry.RegisterFactory(new MvxCustomBindingFactory<View>(BindingName, view => new FadeInBackgroundColorBinding(view)));
        }
    }
}
