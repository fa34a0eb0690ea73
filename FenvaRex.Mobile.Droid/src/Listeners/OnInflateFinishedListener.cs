/*
 * Forwards AsyncLayoutInflater's completion callback, with the inflated view, its layout resource
 * id and the parent, to a settable action.
 */
using Android.Views;
using AndroidX.AsyncLayoutInflater.View;

namespace FenvaRex.Mobile.Droid.Listeners;

public class OnInflateFinishedListener : Java.Lang.Object, AsyncLayoutInflater.IOnInflateFinishedListener
{
    public Action<View, int, ViewGroup> OnInflateFinishedAction { get; set; }
    
    public void OnInflateFinished(View view, int resid, ViewGroup parent)
    {
        OnInflateFinishedAction?.Invoke(view, resid, parent);
    }
}
