/*
 * Forwards each ValueAnimator update frame to the settable OnAnimationUpdateAction; frames are
 * ignored while the action is unset.
 */
using Android.Animation;

namespace FenvaRex.Mobile.Droid.Listeners;

public class AnimationUpdateListener : Java.Lang.Object, ValueAnimator.IAnimatorUpdateListener
{
    public Action<ValueAnimator> OnAnimationUpdateAction { get; set; }
    
    public void OnAnimationUpdate(ValueAnimator animation)
    {
        OnAnimationUpdateAction?.Invoke(animation);
    }
}
