/*
 * Binds a CardView's background to a single color, which layouts use under CardBackgroundColor
 * once Register has added the factory.
 */
using System;
using AndroidX.CardView.Widget;
using FenvaRex.Mobile.Droid.Bindings.Base;
using MvvmCross.Binding;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Binding.Bindings.Target.Construction;

namespace FenvaRex.Mobile.Droid.Bindings
{
    public class CardViewBackgroundColorBinding : CiAndroidTargetBinding
    {
        private readonly CardView _view;
        public const string BindingName = "CardBackgroundColor";

        public CardViewBackgroundColorBinding(CardView view) : base(view)
        {
            _view = view;
        }

        public override Type TargetValueType => typeof(Android.Graphics.Color);
        public override MvxBindingMode DefaultMode => MvxBindingMode.TwoWay;

        protected override void SetValueImpl(object? target, object? value)
        {
            // Values that are not an Android color, null included, are ignored, so the card keeps
            // its current color.
            if (value is not Android.Graphics.Color color)
                return;

            // ValueOf yields a list with one color for every state, so pressed or disabled cards
            // show the same color.
            _view.CardBackgroundColor = Android.Content.Res.ColorStateList.ValueOf(color);
        }

        public static void Register(IMvxTargetBindingFactoryRegistry registry)
        {
            registry.RegisterFactory(
                new MvxCustomBindingFactory<CardView>(BindingName, view => new CardViewBackgroundColorBinding(view)));
        }
    }
}
