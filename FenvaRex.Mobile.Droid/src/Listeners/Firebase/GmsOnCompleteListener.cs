/*
 * Adapts an Action into a Play Services task completion listener. It runs the action only for
 * successful tasks and ignores failures and cancellations.
 */
using System;
using Android.Gms.Tasks;
using Object = Java.Lang.Object;

namespace FenvaRex.Mobile.Droid.Listeners.Firebase
{
    public class GmsOnCompleteListener : Object, IOnCompleteListener
    {
        private readonly Action<Task> _action;

        public GmsOnCompleteListener(Action<Task> action)
        {
            _action = action;
        }

        public void OnComplete(Task task)
        {
            if (task.IsSuccessful)
            {
                _action?.Invoke(task);
            }
        }
    }
}
