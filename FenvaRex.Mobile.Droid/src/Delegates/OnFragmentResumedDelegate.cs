/*
 * Callback taking the fragment manager and the resumed fragment.
 */
using AndroidX.Fragment.App;

namespace FenvaRex.Mobile.Droid.Delegates
{
    public delegate void OnFragmentResumedDelegate(
            FragmentManager fm,
            Fragment f
        );
}
