/*
 * Callback taking the fragment manager and the fragment whose view was destroyed.
 */
using AndroidX.Fragment.App;

namespace FenvaRex.Mobile.Droid.Delegates
{
    public delegate void OnFragmentViewDestroyedDelegate(
            FragmentManager fm,
            Fragment f
        );
}
