/*
 * Parameterless callback for when scrolling enters the idle state.
 */
namespace FenvaRex.Mobile.Droid.Delegates
{
    public delegate void OnScrollStateIdleDelegate();
}
