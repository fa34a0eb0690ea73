/*
 * Sets a text view's maximum line count from a bound integer, passing the value unchanged to
 * SetMaxLines.
 */
using Android.Widget;
using FenvaRex.Mobile.Droid.Bindings.Base;
using MvvmCross.Binding;
using MvvmCross.Binding.Bindings.Target.Construction;

namespace FenvaRex.Mobile.Droid.Bindings;

public class TextViewMaxLinesBinding : CiAndroidTargetBinding<TextView, int>
{
    public const string BindingName = "MaxLines";

    public TextViewMaxLinesBinding(TextView target) : base(target)
    {
    }

    public override MvxBindingMode DefaultMode => MvxBindingMode.OneWay;

    protected override void SetValueImpl(TextView target, int value)
    {
        target.SetMaxLines(value);
    }

    public static void Register(IMvxTargetBindingFactoryRegistry registry)
    {
        registry.RegisterCustomBindingFactory<TextView>(BindingName, tv => new TextViewMaxLinesBinding(tv));
    }
}
