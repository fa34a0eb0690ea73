/*
 * Binds an integer drawable resource id straight to an ImageView under the name
 * ImageViewDrawableTargetBinding. Each value is applied with SetImageResource.
 */
using Android.Widget;
using FenvaRex.Mobile.Droid.Bindings.Base;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Binding.Bindings.Target.Construction;

namespace FenvaRex.Mobile.Droid.Bindings
{
    public class ImageViewDrawableTargetBinding : CiAndroidTargetBinding
    {
        public const string BindingName = "ImageViewDrawableTargetBinding";

        /// <summary>
        /// Kept from the constructor, so SetValueImpl works on this view and ignores its target
        /// argument.
        /// </summary>
        private readonly ImageView _imageView;

        public ImageViewDrawableTargetBinding(ImageView imageView)
            : base(imageView)
        {
            _imageView = imageView;
        }

        public override System.Type TargetValueType => typeof(int);

        public override MvvmCross.Binding.MvxBindingMode DefaultMode => MvvmCross.Binding.MvxBindingMode.OneWay;

        protected override void SetValueImpl(object target, object value)
        {
            // Anything that is not a boxed int, null included, is ignored, and the current image
            // stays.
            if (value is not int drawableResId)
            {
                return;
            }

            _imageView?.SetImageResource(drawableResId);
        }

        public static void Register(IMvxTargetBindingFactoryRegistry registry)
        {
            registry.RegisterFactory(
                new MvxCustomBindingFactory<ImageView>(
                    BindingName,
                    imageView => new ImageViewDrawableTargetBinding(imageView)));
        }
    }
}
