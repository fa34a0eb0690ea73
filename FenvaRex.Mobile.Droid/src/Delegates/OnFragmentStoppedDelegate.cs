/*
 * Callback taking the fragment manager and the stopped fragment.
 */
using AndroidX.Fragment.App;

namespace FenvaRex.Mobile.Droid.Delegates
{
    public delegate void OnFragmentStoppedDelegate(
            FragmentManager fm,
            Fragment f
        );
}
