/*
 * Parameterless callback for when scrolling enters the dragging state.
 */
namespace FenvaRex.Mobile.Droid.Delegates
{
    public delegate void OnScrollStateDraggingDelegate();
}
