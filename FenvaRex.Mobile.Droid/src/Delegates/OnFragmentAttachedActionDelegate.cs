/*
 * Callback taking the fragment manager, the attached fragment and its context.
 */
using AndroidX.Fragment.App;
using Android.Content;

namespace FenvaRex.Mobile.Droid.Delegates
{
    public delegate void OnFragmentAttachedActionDelegate(
            FragmentManager fm,
            Fragment f,
            Context context
        );
}
