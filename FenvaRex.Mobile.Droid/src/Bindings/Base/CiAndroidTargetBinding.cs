/*
 * Untyped binding base that skips MvvmCross's default value conversion, so subclasses receive the
 * raw object and check its type themselves.
 */
using MvvmCross.Platforms.Android.Binding.Target;

namespace FenvaRex.Mobile.Droid.Bindings.Base;

public abstract class CiAndroidTargetBinding : MvxAndroidTargetBinding
{
    protected CiAndroidTargetBinding(object target) : base(target)
    {
    }

    protected override object MakeSafeValue(object value)
    {
        return value;
    }
}
