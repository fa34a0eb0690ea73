/*
 * Guarded MvvmCross linear layout manager that reports support for predictive item animations.
 * This makes RecyclerView run a pre-layout pass so it can animate items entering from off-screen.
 */
using Android.Content;
using MvvmCross.DroidX.RecyclerView;

namespace FenvaRex.Mobile.Droid.LayoutManagers
{
    public class GroupingGuardedLinearLayoutManager : MvxGuardedLinearLayoutManager
    {
        public GroupingGuardedLinearLayoutManager(Context context) : base(context)
        {
        }

        public override bool SupportsPredictiveItemAnimations()
        {
            return true;
        }
    }
}
