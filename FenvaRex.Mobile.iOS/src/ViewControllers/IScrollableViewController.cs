/*
 * Contract for a view controller that can scroll back to the top.
 */
namespace FenvaRex.Mobile.iOS.ViewControllers
{
    public interface IScrollableViewController
    {
        void ScrollToTop();
    }
}
