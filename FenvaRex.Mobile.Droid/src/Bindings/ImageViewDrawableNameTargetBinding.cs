/*
 * Shows a drawable chosen by its resource name rather than by its id. SetValueImpl lowercases the
 * bound string and resolves it to an id through the GetDrawableId extension. It then hands that id
 * to the MvvmCross base binding, which loads the image. An unknown name is logged through NLog and
 * clears the image.
 */
using Android.Graphics.Drawables;
using Android.Widget;
using FenvaRex.Mobile.Droid.Extensions.StringExtensions;
using MvvmCross.Binding;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Platforms.Android.Binding.Target;

namespace FenvaRex.Mobile.Droid.Bindings
{
    public class ImageViewDrawableNameTargetBinding : MvxImageViewDrawableTargetBinding
    {
        public const string BindingName = "DrawableName";

        public ImageViewDrawableNameTargetBinding(ImageView imageView)
            : base(imageView)
        {
        }

        public override MvvmCross.Binding.MvxBindingMode DefaultMode => MvvmCross.Binding.MvxBindingMode.OneWay;

        public override System.Type TargetValueType => typeof(string);

        protected override void SetValueImpl(object target, object value)
        {
            if (target is not ImageView nativeImageView)
            {
                return;
            }

            // Null or any non-string value clears the image instead of leaving the previous one
            // showing.
            if (value is not string decodedString)
            {
                nativeImageView.SetImageDrawable(null);
                return;
            }

            // Lowercasing matches Android resource names, which are lower case. For example,
            // "Ic_Home" is looked up as "ic_home".
            int drawableId = decodedString.ToLower().GetDrawableId(AndroidGlobals.ApplicationContext);
            // An id of 0 means no drawable has that name, so a warning is logged and the image is
            // cleared.
            if (drawableId == 0)
            {
	            string message = $"Value '{value}' was not a known drawable name";
				AnotarLogger.Warn($"Method: 'Void SetValueImpl(Object, Object)'. Line: ~42. {message}");

                nativeImageView.SetImageDrawable(null);
                return;
            }

            base.SetValueImpl(target, drawableId);
        }

        public static void Register(IMvxTargetBindingFactoryRegistry registry)
        {
            registry.RegisterFactory(
                new MvxCustomBindingFactory<ImageView>(
                    BindingName,
                    imageView => new ImageViewDrawableNameTargetBinding(imageView)));
        }

        private static readonly NLog.Logger AnotarLogger = NLog.LogManager.GetCurrentClassLogger();
    }
}
