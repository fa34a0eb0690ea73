/*
 * Drag-and-drop adapter that also reports edit state and handles dismissing an item.
 */
namespace FenvaRex.Mobile.Droid.Interfaces
{
    public interface IItemTouchHelperAdapter: IDragAndDropAdapter
    {
        bool IsInEditState { get; }
        void OnItemDismiss(int position);
    }
}
