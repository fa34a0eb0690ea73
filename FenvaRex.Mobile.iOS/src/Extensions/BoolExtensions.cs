/*
 * Runs a view change either animated or at once, depending on the bool it extends.
 */
using System;
using UIKit;

namespace FenvaRex.Mobile.iOS.Extensions
{
    public static class BoolExtensions
    {
        public static void AnimateIfTrue(this bool animate,
                                         Action action,
                                         float duration = .3f,
                                         float delay = 0,
                                         UIViewAnimationOptions options = UIViewAnimationOptions.CurveEaseInOut,
                                         Action completion = null)
        {
            // When true, UIView.Animate runs the action as an animation with the given duration
            // (0.3 seconds by default), delay and curve, and runs completion when the animation
            // ends.
            if (animate)
            {
                UIView.Animate(duration,
                    delay,
                    options,
                    action,
                    completion);
            }
            else
            {
                // When false, the action runs synchronously and completion follows at once, so the
                // order is the same in both branches. A null completion is skipped.
                action();
                completion?.Invoke();
            }
        }
    }
}
