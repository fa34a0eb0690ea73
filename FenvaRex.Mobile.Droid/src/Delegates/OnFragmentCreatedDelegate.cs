/*
 * Callback taking the fragment manager, the created fragment and its saved state.
 */
using AndroidX.Fragment.App;
using Android.OS;

namespace FenvaRex.Mobile.Droid.Delegates
{
    public delegate void OnFragmentCreatedDelegate(
            FragmentManager fm,
            Fragment f,
            Bundle savedInstanceState
        );
}
