/*
 * Transition listener that turns each transition callback into an optional Action property. Unset
 * actions are skipped, and the Transition argument is not passed on, so a handler that needs the
 * transition must capture it itself.
 */
using System;
using AndroidX.Transitions;
using Object = Java.Lang.Object;

namespace FenvaRex.Mobile.Droid.Listeners
{
    public class TransitionListener : Object, Transition.ITransitionListener
    {
        public Action OnCancel { get; set; }
        public Action OnEnd { get; set; }
        public Action OnPause { get; set; }
        public Action OnResume { get; set; }
        public Action OnStart { get; set; }

        public void OnTransitionCancel(Transition transition)
        {
            OnCancel?.Invoke();
        }

        public void OnTransitionEnd(Transition transition)
        {
            OnEnd?.Invoke();
        }

        public void OnTransitionPause(Transition transition)
        {
            OnPause?.Invoke();
        }

        public void OnTransitionResume(Transition transition)
        {
            OnResume?.Invoke();
        }

        public void OnTransitionStart(Transition transition)
        {
            OnStart?.Invoke();
        }
    }
}
