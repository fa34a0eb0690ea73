/*
 * Maps a bound bool onto an Android view's visibility, with true becoming Visible and false
 * becoming Gone. The state is applied through the SetAnimatedVisibility extension instead of by
 * setting Visibility directly. Register adds a factory under the AnimatedVisibility name, so the
 * binding engine creates one binding per view.
 */
using Android.Views;
using FenvaRex.Mobile.Droid.Bindings.Base;
using FenvaRex.Mobile.Droid.Extensions;
using MvvmCross.Binding;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Binding.Bindings.Target.Construction;

namespace FenvaRex.Mobile.Droid.Bindings
{
    public class AnimatedVisibilityBinding : CiAndroidTargetBinding<View, bool>
    {
        public const string BindingName = "AnimatedVisibility";

        public AnimatedVisibilityBinding(View view)
            : base(view)
        {
        }

        public override MvxBindingMode DefaultMode => MvxBindingMode.OneWay;

        protected override void SetValueImpl(View target, bool value)
        {
            // A null target is ignored and no visibility change is made.
            if (target is not null)
            {
                PerformAnimation(target, value);
            }
        }

        public static void Register(IMvxTargetBindingFactoryRegistry registry)
        {
            registry.RegisterFactory(new MvxCustomBindingFactory<View>(BindingName, view => new AnimatedVisibilityBinding(view)));
        }

        private static void PerformAnimation(View view, bool isVisible)
        {
            var visibilityAsViewStates = isVisible ? ViewStates.Visible : ViewStates.Gone;

            view.SetAnimatedVisibility(visibilityAsViewStates);
        }
    }
}
