/*
 * Calls the action with the item captured at construction on each click, so one action can serve
 * many views; a null action does nothing.
 */
using Android.Views;

namespace FenvaRex.Mobile.Droid.Listeners;

public class ClickListener : Java.Lang.Object, View.IOnClickListener
{
    private readonly Action<object> _action;
    private readonly object _item;
    
    public ClickListener(Action<object> action, object item)
    {
        _action = action;
        _item = item;
    }

    public void OnClick(View v)
    {
        _action?.Invoke(_item);
    }
}
