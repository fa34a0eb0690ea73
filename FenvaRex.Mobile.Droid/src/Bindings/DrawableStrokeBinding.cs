/*
 * Gives a View's background a 1-pixel border in a bound color. SetValueImpl reuses an existing
 * GradientDrawable background or creates one when there is none, sets the stroke and assigns the
 * drawable back. Any other background type makes the call do nothing.
 */
using Android.Graphics.Drawables;
using Android.Views;
using FenvaRex.Mobile.Droid.Bindings.Base;
using MvvmCross.Binding;
using MvvmCross.Binding.Bindings.Target.Construction;

namespace FenvaRex.Mobile.Droid.Bindings
{
    public class DrawableStrokeBinding : CiAndroidTargetBinding<View, Android.Graphics.Color>
    {
        public const string BindingName = "BackgroundStroke";

        public DrawableStrokeBinding(View view) : base(view)
        {
        }

        public override MvxBindingMode DefaultMode => MvxBindingMode.TwoWay;

        protected override void SetValueImpl(View target, Android.Graphics.Color value)
        {
            GradientDrawable gradientDrawable;
            
            // Mutate gives this view its own drawable state, so other views using drawables from
            // the same resource keep their border.
            if (Target.Background is GradientDrawable backGroundGradientDrawable)
                gradientDrawable = (GradientDrawable)backGroundGradientDrawable.Mutate();
            else if(Target.Background == null)
                gradientDrawable = new GradientDrawable();
            else
                return;

            gradientDrawable.SetStroke(1, value);
            Target.Background = gradientDrawable;
        }

        public static void Register(IMvxTargetBindingFactoryRegistry registry)
        {
            registry.RegisterFactory(
                new MvxCustomBindingFactory<View>(BindingName, view => new DrawableStrokeBinding(view)));
        }
    }
}
