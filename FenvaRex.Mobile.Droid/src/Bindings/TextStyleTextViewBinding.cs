/*
 * Applies a bound typeface style such as bold or italic to a text view while keeping its current
 * font family. Values that are not a TypefaceStyle are ignored.
 */
using System;
using Android.Graphics;
using Android.Widget;
using FenvaRex.Mobile.Droid.Bindings.Base;
using MvvmCross.Binding;
using MvvmCross.Binding.Bindings.Target.Construction;

namespace FenvaRex.Mobile.Droid.Bindings;

public class TextStyleTextViewBinding : CiAndroidTargetBinding
{
    private const string BindingName = "TextStyle";
    private readonly TextView _textView;

    public TextStyleTextViewBinding(TextView textView) : base(textView)
    {
        _textView = textView;
    }

    public override Type TargetValueType => typeof(TypefaceStyle);
    public override MvxBindingMode DefaultMode => MvxBindingMode.OneWay;

    protected override void SetValueImpl(object target, object value)
    {
        if(!(value is TypefaceStyle)) return;

        var typefaceStyle = (TypefaceStyle)value;
        // Typeface.Create derives the styled variant of the existing typeface. Passing the style
        // to SetTypeface as well lets Android synthesise bold or italic when the font has no such
        // variant.
        _textView.SetTypeface(Typeface.Create(_textView.Typeface, typefaceStyle), typefaceStyle);
    }

    public static void Register(IMvxTargetBindingFactoryRegistry registry)
    {
        registry.RegisterFactory(new MvxCustomBindingFactory<TextView>(BindingName,
            textView => new TextStyleTextViewBinding(textView)));
    }
}
