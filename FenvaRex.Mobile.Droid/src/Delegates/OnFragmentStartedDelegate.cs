/*
 * Callback taking the fragment manager and the started fragment.
 */
using AndroidX.Fragment.App;

namespace FenvaRex.Mobile.Droid.Delegates
{
    public delegate void OnFragmentStartedDelegate(
            FragmentManager fm,
            Fragment f
        );
}
