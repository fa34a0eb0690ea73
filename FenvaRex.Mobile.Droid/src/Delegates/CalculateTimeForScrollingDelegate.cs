/*
 * Computes a scroll duration, as an int, from a scroll distance dx.
 */
namespace FenvaRex.Mobile.Droid.Delegates
{
    public delegate int CalculateTimeForScrollingDelegate(int dx);
}
