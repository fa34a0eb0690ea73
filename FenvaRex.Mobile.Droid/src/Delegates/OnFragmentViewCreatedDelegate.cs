/*
 * Callback taking the fragment manager, the fragment, its newly created view and the saved state.
 */
using AndroidX.Fragment.App;
using Android.OS;
using Android.Views;

namespace FenvaRex.Mobile.Droid.Delegates
{
    public delegate void OnFragmentViewCreatedDelegate(
            FragmentManager fm,
            Fragment f,
            View v,
            Bundle savedInstanceState
        );
}
