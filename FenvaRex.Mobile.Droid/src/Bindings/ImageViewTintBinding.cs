/*
 * Tints an ImageView's image from a bound Color under the binding name ImageTint, by setting its
 * ImageTintList.
 */
using Android.Content.Res;
using Android.Graphics;
using Android.Widget;
using FenvaRex.Mobile.Droid.Bindings.Base;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Binding.Bindings.Target.Construction;

namespace FenvaRex.Mobile.Droid.Bindings
{
    public class ImageViewTintBinding : CiAndroidTargetBinding
    {
        public const string BindingName = "ImageTint";

        private readonly ImageView _imageView;

        public ImageViewTintBinding(ImageView imageView)
            : base(imageView)
        {
            _imageView = imageView;
        }

        public override System.Type TargetValueType => typeof(Color);

        public override MvvmCross.Binding.MvxBindingMode DefaultMode => MvvmCross.Binding.MvxBindingMode.TwoWay;

        protected override void SetValueImpl(object target, object value)
        {
            // Values that are not a Color, null included, leave the current tint in place.
            if (value is not Color color)
            {
                return;
            }

            // ColorStateList.ValueOf builds a list with one colour for every state. Pressed,
            // disabled and focused states therefore all get the same tint, replacing any
            // state-dependent tint from the layout.
            _imageView.ImageTintList = ColorStateList.ValueOf(color);
        }

        public static void Register(IMvxTargetBindingFactoryRegistry registry)
        {
            registry.RegisterFactory(
                new MvxCustomBindingFactory<ImageView>(
                    BindingName,
                    imageView => new ImageViewTintBinding(imageView)));
        }
    }
}
