/*
 * Immutable pair of the index an item moves from and the index it moves to; neither index is
 * checked against any range.
 */
namespace FenvaRex.Mobile.Core.Models.Common
{
    public class ListItemMoveIndices
    {
        private readonly int _fromIndex;
        private readonly int _toIndex;

        public ListItemMoveIndices(int fromIndex, int toIndex)
        {
            _fromIndex = fromIndex;
            _toIndex = toIndex;
        }

        public int FromIndex => _fromIndex;
        public int ToIndex => _toIndex;
    }
}
