/*
 * Bridges FragmentManager lifecycle callbacks to settable delegates, one property per event. Each
 * override first runs the base callback, then invokes its delegate if one is assigned and passes
 * the same arguments through, so consumers hook only the events they need. Assigning a property
 * replaces any earlier delegate for that event, so each instance holds one handler per event.
 * Events arrive only after the instance is registered with a FragmentManager.
 */
using Android.Content;
using Android.OS;
using Android.Views;
using AndroidX.Fragment.App;
using FenvaRex.Mobile.Droid.Delegates;

namespace FenvaRex.Mobile.Droid.Listeners;

public class CiFragmentLifecycleCallbacks : FragmentManager.FragmentLifecycleCallbacks
{
    /// <summary>
    /// Unassigned delegates are skipped by the null-conditional invoke, so any of these may stay
    /// null.
    /// </summary>
    public OnFragmentAttachedActionDelegate OnFragmentAttachedDelegate { get; set; }
    public OnFragmentCreatedDelegate OnFragmentCreatedDelegate { get; set; }
    public OnFragmentDetachedDelegate OnFragmentDetachedDelegate { get; set; }
    public OnFragmentPausedDelegate OnFragmentPausedDelegate { get; set; }
    public OnFragmentResumedDelegate OnFragmentResumedDelegate { get; set; }
    public OnFragmentDestroyedDelegate OnFragmentDestroyedDelegate { get; set; }
    public OnFragmentViewCreatedDelegate OnFragmentViewCreatedDelegate { get; set; }
    public OnFragmentViewDestroyedDelegate OnFragmentViewDestroyedDelegate { get; set; }
    public OnFragmentStartedDelegate OnFragmentStartedDelegate { get; set; }
    public OnFragmentStoppedDelegate OnFragmentStoppedDelegate { get; set; }
    public OnFragmentActivityCreatedDelegate OnFragmentActivityCreatedDelegate { get; set; }
    public OnFragmentPreAttachedDelegate OnFragmentPreAttachedDelegate { get; set; }
    public OnFragmentPreCreatedDelegate OnFragmentPreCreatedDelegate { get; set; }
    public OnFragmentSaveInstanceStateDelegate OnFragmentSaveInstanceStateDelegate { get; set; }
    
    /// <summary>
    /// OnFragmentPreAttached runs before this for the same fragment, and both receive the Context
    /// it is attaching to.
    /// </summary>
    public override void OnFragmentAttached(FragmentManager fm, Fragment f, Context context)
    {
        base.OnFragmentAttached(fm, f, context);
        OnFragmentAttachedDelegate?.Invoke(fm, f, context);
    }
    
    public override void OnFragmentDetached(FragmentManager fm, Fragment f)
    {
        base.OnFragmentDetached(fm, f);
        OnFragmentDetachedDelegate?.Invoke(fm, f);
    }

    /// <summary>
    /// savedInstanceState is null for a fresh fragment and holds the saved state when the fragment
    /// is recreated.
    /// </summary>
    public override void OnFragmentCreated(FragmentManager fm, Fragment f, Bundle savedInstanceState)
    {
        base.OnFragmentCreated(fm, f, savedInstanceState);
        OnFragmentCreatedDelegate?.Invoke(fm, f, savedInstanceState);
    }
    
    public override void OnFragmentDestroyed(FragmentManager fm, Fragment f)
    {
        base.OnFragmentDestroyed(fm, f);
        OnFragmentDestroyedDelegate?.Invoke(fm, f);
    }
    
    public override void OnFragmentResumed(FragmentManager fm, Fragment f)
    {
        base.OnFragmentResumed(fm, f);
        OnFragmentResumedDelegate?.Invoke(fm, f);
    }
    
    public override void OnFragmentPaused(FragmentManager fm, Fragment f)
    {
        base.OnFragmentPaused(fm, f);
        OnFragmentPausedDelegate?.Invoke(fm, f);
    }

    /// <summary>
    /// The created view v is passed through, so handlers can reach the fragment's view hierarchy at
    /// this point.
    /// </summary>
    public override void OnFragmentViewCreated(FragmentManager fm, Fragment f, View v, Bundle savedInstanceState)
    {
        base.OnFragmentViewCreated(fm, f, v, savedInstanceState);
        OnFragmentViewCreatedDelegate?.Invoke(fm, f, v, savedInstanceState);
    }
    
    public override void OnFragmentViewDestroyed(FragmentManager fm, Fragment f)
    {
        base.OnFragmentViewDestroyed(fm, f);
        OnFragmentViewDestroyedDelegate?.Invoke(fm, f);
    }
    
    public override void OnFragmentStarted(FragmentManager fm, Fragment f)
    {
        base.OnFragmentStarted(fm, f);
        OnFragmentStartedDelegate?.Invoke(fm, f);
    }
    
    public override void OnFragmentStopped(FragmentManager fm, Fragment f)
    {
        base.OnFragmentStopped(fm, f);
        OnFragmentStoppedDelegate?.Invoke(fm, f);
    }

    public override void OnFragmentActivityCreated(FragmentManager fm, Fragment f, Bundle savedInstanceState)
    {
        base.OnFragmentActivityCreated(fm, f, savedInstanceState);
        OnFragmentActivityCreatedDelegate?.Invoke(fm, f, savedInstanceState);
    }
    
    /// <summary>
    /// Fires before OnFragmentAttached for the same fragment.
    /// </summary>
    public override void OnFragmentPreAttached(FragmentManager fm, Fragment f, Context context)
    {
        base.OnFragmentPreAttached(fm, f, context);
        OnFragmentPreAttachedDelegate?.Invoke(fm, f, context);
    }
    
    public override void OnFragmentPreCreated(FragmentManager fm, Fragment f, Bundle savedInstanceState)
    {
        base.OnFragmentPreCreated(fm, f, savedInstanceState);
        OnFragmentPreCreatedDelegate?.Invoke(fm, f, savedInstanceState);
    }

    /// <summary>
    /// The delegate runs after base with the bundle the fragment's state is being saved into, so it
    /// can add entries.
    /// </summary>
    public override void OnFragmentSaveInstanceState(FragmentManager fm, Fragment f, Bundle outState)
    {
        base.OnFragmentSaveInstanceState(fm, f, outState);
        OnFragmentSaveInstanceStateDelegate?.Invoke(fm, f, outState);
    }
}
