/*
 * Adapter callbacks for an item moving, and then dropping, between two positions.
 */
namespace FenvaRex.Mobile.Droid.Interfaces
{
    public interface IDragAndDropAdapter
    {
        bool OnItemMove(int fromPosition, int toPosition);
        void OnItemDrop(int fromPosition, int toPosition);
    }
}
