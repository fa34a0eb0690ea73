/*
 * Applies a bound Color to a view's background. A view with no background first gets a new
 * GradientDrawable. A GradientDrawable background is recolored in place, so any shape it carries
 * is kept. Any other kind of background is replaced through SetBackgroundColor.
 */
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using FenvaRex.Mobile.Droid.Bindings.Base;
using MvvmCross.Binding;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Binding.Bindings.Target.Construction;
using System;

namespace FenvaRex.Mobile.Droid.Bindings
{
    public class BackgroundColorBinding : CiAndroidTargetBinding
    {
        public const string BindingName = "BackgroundColor";

        private readonly View _view;

        public BackgroundColorBinding(View view) : base(view)
        {
            _view = view;
        }

        public override Type TargetValueType => typeof(Color);

        public override MvxBindingMode DefaultMode => MvxBindingMode.TwoWay;

        protected override void SetValueImpl(object target, object value)
        {
            // A value that is not a Color, null included, leaves the background unchanged.
            if (value is not Color color)
            {
                return;
            }

            if (_view.Background == null)
            {
                _view.Background = new GradientDrawable();
            }

            // Mutate gives this view its own drawable state, so the new color does not spread to
            // other views that share the same drawable constant state.
            if (_view.Background is GradientDrawable gradientDrawable)
            {
                ((GradientDrawable)gradientDrawable.Mutate()).SetColor(color);
                return;
            }

            _view.SetBackgroundColor(color);
        }

        public static void Register(IMvxTargetBindingFactoryRegistry registry)
        {
            registry.RegisterFactory(new MvxCustomBindingFactory<View>(BindingName, view => new BackgroundColorBinding(view)));
        }
    }
}
