/*
 * Sets a text view's text color from a bound Color, ignoring values of any other type. No mode
 * override is given, so the base default mode applies.
 */
using System;
using Android.Graphics;
using Android.Widget;
using FenvaRex.Mobile.Droid.Bindings.Base;
using MvvmCross.Binding;
using MvvmCross.Binding.Bindings.Target.Construction;

namespace FenvaRex.Mobile.Droid.Bindings;

public class TextViewTextColorBinding : CiAndroidTargetBinding
{
    public const string BindingName = "TextColor";

    private readonly TextView _view;

    public TextViewTextColorBinding(TextView target) : base(target)
    {
        _view = target;
    }

    public override Type TargetValueType => typeof(Color);
    
    protected override void SetValueImpl(object target, object value)
    {
        if(!(value is Color)) return;
        
        var color = (Color) value;
        _view.SetTextColor(color);
    }
    
    public static void Register(IMvxTargetBindingFactoryRegistry registry)
    {
        registry.RegisterFactory(new MvxCustomBindingFactory<TextView>(BindingName,
            view => new TextViewTextColorBinding(view)));
    }
}
