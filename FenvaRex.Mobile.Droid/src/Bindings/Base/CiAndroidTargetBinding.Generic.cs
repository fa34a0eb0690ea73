/*
 * Typed binding base that hands source values to SetValueImpl exactly as received, skipping
 * MvvmCross's default conversion toward the target type.
 */
using MvvmCross.Platforms.Android.Binding.Target;

namespace FenvaRex.Mobile.Droid.Bindings.Base;

public abstract class CiAndroidTargetBinding<TTarget, TValue> : MvxAndroidTargetBinding<TTarget, TValue> where TTarget : class
{
    protected CiAndroidTargetBinding(TTarget target) : base(target)
    {
    }

    protected override TValue MakeSafeValue(TValue value)
    {
        return value;
    }
}
