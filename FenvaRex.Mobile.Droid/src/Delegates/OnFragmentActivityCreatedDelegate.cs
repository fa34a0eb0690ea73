/*
 * Matches the parameters of FragmentManager.FragmentLifecycleCallbacks for activity creation,
 * including saved state.
 */
using AndroidX.Fragment.App;
using Android.OS;

namespace FenvaRex.Mobile.Droid.Delegates
{
    public delegate void OnFragmentActivityCreatedDelegate(
            FragmentManager fm,
            Fragment f,
            Bundle savedInstanceState
        );
}
