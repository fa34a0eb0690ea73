/*
 * Callback taking the fragment manager, the fragment and saved state before creation.
 */
using AndroidX.Fragment.App;
using Android.OS;

namespace FenvaRex.Mobile.Droid.Delegates
{
    public delegate void OnFragmentPreCreatedDelegate(
            FragmentManager fm,
            Fragment f,
            Bundle savedInstanceState
        );
}
