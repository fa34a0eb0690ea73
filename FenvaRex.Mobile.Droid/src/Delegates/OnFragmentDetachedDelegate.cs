/*
 * Callback taking the fragment manager and the detached fragment.
 */
using AndroidX.Fragment.App;

namespace FenvaRex.Mobile.Droid.Delegates
{
    public delegate void OnFragmentDetachedDelegate(
            FragmentManager fm,
            Fragment f
        );
}
