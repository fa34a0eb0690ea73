/*
 * Changes one height constraint of a ConstraintLayout child. The layout's current constraints are
 * cloned into a ConstraintSet, one entry is altered and the set is applied back, so all other
 * constraints are kept.
 */
using AndroidX.ConstraintLayout.Widget;

namespace FenvaRex.Mobile.Droid.Extensions.ConstraintLayoutExtensions
{
    public static class ConstraintLayoutExtensions
    {
        public static void AddHeightConstraint(this ConstraintLayout layout, int viewId, int height)
        {
            var constraintSet = new ConstraintSet();
            constraintSet.Clone(layout);
            constraintSet.ConstrainHeight(viewId, height);
            constraintSet.ApplyTo(layout);
        }        
        
        public static void AddPercentHeightConstraint(this ConstraintLayout layout, int viewId, float percent)
        {
            var constraintSet = new ConstraintSet();
            constraintSet.Clone(layout);
            // Percent is a fraction of the parent's height, for example 0.5 for half.
            constraintSet.ConstrainPercentHeight(viewId, percent);
            constraintSet.ApplyTo(layout);
        }
    }
}
