/*
 * Shows an image stored in the mipmap resources, picked by name. SetValueImpl turns the bound
 * string into a resource id with Resources.GetIdentifier in the application package. The MvvmCross
 * drawable binding then loads that id. A non-string value or an unknown name logs a warning
 * through MvxBindingLog and clears the image.
 */
using Android.Graphics.Drawables;
using Android.OS;
using Android.Widget;
using MvvmCross.Base;
using MvvmCross.Binding;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Platforms.Android.Binding.Target;
using String = Java.Lang.String;

// ReSharper disable once CheckNamespace
namespace FenvaRex.Mobile.Droid.Bindings
{
    public class ImageViewMipmapNameTargetBinding : MvxImageViewDrawableTargetBinding
    {
        private const string BindingName = "MipmapDrawableName";

        public ImageViewMipmapNameTargetBinding(ImageView imageView)
            : base(imageView)
        {
        }

        public override MvvmCross.Binding.MvxBindingMode DefaultMode => MvvmCross.Binding.MvxBindingMode.OneWay;

        public override System.Type TargetValueType => typeof(string);

        protected override void SetValueImpl(object target, object value)
        {
            // A target that is not an ImageView makes this cast throw. A null target passes the
            // cast and returns below.
            var imageView = (ImageView)target;

            if (imageView == null)
            {
                return;
            }

            if (value is not string name)
            {
                MvxBindingLog.Warning("Value '{0}' could not be parsed as a valid string identifier", value);
                imageView.SetImageDrawable(null);
                return;
            }

            // The name is used exactly as given, without lowercasing. Only the mipmap type is
            // searched, so a drawable with the same name is not found, and GetIdentifier returns
            // 0.
            int drawableId = AndroidGlobals.ApplicationContext.Resources.GetIdentifier(name, "mipmap", AndroidGlobals.ApplicationContext.PackageName);
            if (drawableId == 0)
            {
                MvxBindingLog.Warning("Value '{0}' was not a known mipmap name", value);
                imageView.SetImageDrawable(null);
                return;
            }

            base.SetValueImpl(target, drawableId);
        }

        public static void Register(IMvxTargetBindingFactoryRegistry registry)
        {
            registry.RegisterFactory(new MvxCustomBindingFactory<ImageView>(BindingName, imageView => new ImageViewMipmapNameTargetBinding(imageView))); ;
        }
    }
}
