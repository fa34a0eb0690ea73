/*
 * One-way binding that applies a bound FontTraits value to a UILabel through ApplyFontTraits,
 * registered as "FontTraits".
 */
using MvvmCross.Binding.Bindings.Target;
using System;
using MvvmCross.Binding.Bindings.Target.Construction;
using UIKit;
using FenvaRex.Mobile.iOS.Models.Font;

namespace FenvaRex.Mobile.iOS.Bindings
{
    public class UILabelFontTraitsBinding : MvxConvertingTargetBinding
    {
        public UILabelFontTraitsBinding(object target)
            : base(target)
        {
        }

        public override Type TargetValueType => typeof(FontTraits);

        protected override void SetValueImpl(object target, object value)
        {
            UILabel label = (UILabel)target;
            // The value is cast with as, so anything that is not a FontTraits, including null,
            // reaches ApplyFontTraits as null rather than failing the cast.
            label.ApplyFontTraits((value as FontTraits));
        }

        public static void Register(IMvxTargetBindingFactoryRegistry registry)
        {   
            registry.RegisterFactory(new MvxCustomBindingFactory<UILabel>("FontTraits", view => new UILabelFontTraitsBinding(view)));
        }
    }
}
