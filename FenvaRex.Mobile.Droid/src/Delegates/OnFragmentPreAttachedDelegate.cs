/*
 * Callback taking the fragment manager, the fragment and its context before attachment.
 */
using AndroidX.Fragment.App;
using Android.Content;

namespace FenvaRex.Mobile.Droid.Delegates
{
    public delegate void OnFragmentPreAttachedDelegate(
            FragmentManager fm,
            Fragment f,
            Context context
        );
}
