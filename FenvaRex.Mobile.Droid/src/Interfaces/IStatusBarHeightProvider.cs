/*
 * Supplies the status bar height as a float.
 */
namespace FenvaRex.Mobile.Droid.Interfaces
{
    public interface IStatusBarHeightProvider
    {
        float StatusBarHeight { get; }
    }
}
