/*
 * Calls the action with the captured item on each long click and always returns true, marking the
 * event consumed so no further click handling follows.
 */
using Android.Views;

namespace FenvaRex.Mobile.Droid.Listeners;

public class LongClickListener : Java.Lang.Object, View.IOnLongClickListener
{
    private readonly Action<object> _action;
    private readonly object _item;
    
    public LongClickListener(Action<object> action, object item)
    {
        _action = action;
        _item = item;
    }
    
    public bool OnLongClick(View v)
    {
        _action?.Invoke(_item);
        return true;
    }
}
