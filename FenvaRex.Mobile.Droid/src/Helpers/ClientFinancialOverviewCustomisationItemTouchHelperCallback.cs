/*
 * Drives vertical drag-reordering of a list that contains a separator row, whose index the adapter
 * reports. OnMove keeps the first start position and the latest target of a drag, and turns each
 * step into one or three adapter moves depending on where the item and the separator sit. After
 * each step it asks the adapter to show or hide a placeholder. OnChildDraw dims the dragged row,
 * and ClearView restores it; if a move happened, ClearView reports the whole drag once through
 * OnItemDrop and resets the tracked positions. CanDropOver limits drop targets to movable rows and
 * the separator.
 */
using Android.Graphics;
using AndroidX.RecyclerView.Widget;
using FenvaRex.Mobile.Droid.Adapters.ClientFinancialOverview;
using FenvaRex.Mobile.Droid.ViewHolders.ClientFinancialOverview;
using FenvaRex.Mobile.Core.Enums.ClientFinancialOverview;

namespace FenvaRex.Mobile.Droid.Helpers
{
    public class ClientFinancialOverviewCustomisationItemTouchHelperCallback : ItemTouchHelperCallbackBase<ClientFinancialOverviewViewHolder>
    {
        private const float AlphaFull = 1.0f;
        private const float AlphaHalf = 0.5f;

        /// <summary>
        /// These values are compared with GetNotVisibleSeparatorIndex, and with item Order and
        /// adapter positions, in the checks below.
        /// </summary>
        private const int IndexSeparatorWithThreeVisibleItems = 5;
        private const int IndexSeparatorWithVisibleItem = 3;
        private const int IndexSeparatorWithoutVisibleItems = 2;
        
        private readonly ClientFinancialOverviewCustomisationAdapter _adapter;
        /// <summary>
        /// Latest target of the current drag. It is null when no move has happened since the last
        /// drop.
        /// </summary>
        private int? _movedTo;
        /// <summary>
        /// Position the dragged item held before its first move. It is kept across OnMove calls and
        /// cleared on drop.
        /// </summary>
        private int? _originalStartPosition;
        /// <summary>
        /// Set by ClearView. If it is still set at the next OnChildDraw, that draw skips dimming
        /// once and clears it.
        /// </summary>
        private bool _viewCleared;

        public ClientFinancialOverviewCustomisationItemTouchHelperCallback(
            ClientFinancialOverviewCustomisationAdapter adapter)
        {
            _adapter = adapter;
        }

        /// <summary>
        /// With long-press dragging off, ItemTouchHelper starts a drag only when its StartDrag is
        /// called for a view holder.
        /// </summary>
        public override bool IsLongPressDragEnabled => false;

        #region Overrides

        protected override int GetMovementFlags(RecyclerView recyclerView,
            ClientFinancialOverviewViewHolder viewHolder)
        {
            // Only up and down drags are allowed. The swipe flags are zero, so rows cannot be
            // swiped away.
            return MakeMovementFlags(ItemTouchHelper.Up | ItemTouchHelper.Down, 0);
        }

        protected override bool OnMove(RecyclerView recyclerView, ClientFinancialOverviewViewHolder moving,
            ClientFinancialOverviewViewHolder target)
        {
            // The ?? keeps the very first start position through the many OnMove calls of one
            // drag.
            _originalStartPosition = _originalStartPosition ?? moving.AdapterPosition;
            _movedTo = target.AdapterPosition;
            // Captured before any OnItemMove call, so the placeholder check uses the position
            // where this step began.
            var movingAdapterSavedPosition = moving.AdapterPosition;
            var separatorIndex = _adapter.GetNotVisibleSeparatorIndex();
            // Suppose the separator is at 5 and an item with Order above 5 is dragged up onto
            // position 4. This takes three adapter moves: the target goes to the separator index,
            // the dragged item takes the target's place, and the entry just above the separator is
            // moved onto it.
            if (IsInvisibleWhileMaximumNumberOfVisibleItemsHasBeenReached(separatorIndex, moving) 
                && IsGoingUp(moving, target) 
                && WantsToBeSecondVisibleItem(target))
            {
                _adapter.OnItemMove(target.AdapterPosition, separatorIndex);
                _adapter.OnItemMove(moving.AdapterPosition, target.AdapterPosition);
                _adapter.OnItemMove(separatorIndex - 1, separatorIndex);
            }
            else if (IsInvisibleWhileMaximumNumberOfVisibleItemsHasBeenReached(separatorIndex, moving) 
                     && IsGoingDown(moving, target) 
                     && WantsToBeFirstInvisibleItem(target))
            {
                // When dragging down onto position 6 in the same state, the target is moved up
                // into the dragged item's place instead of the dragged item moving down.
                _adapter.OnItemMove(target.AdapterPosition, moving.AdapterPosition);
            }
            else
            {
                // Every other step is a single move from the dragged position to the target
                // position.
                _adapter.OnItemMove(moving.AdapterPosition, target.AdapterPosition);
            }
            
            SetPlaceholderVisibility(
                moving.Order,
                separatorIndex,
                movingAdapterSavedPosition,
                _movedTo.Value);
            
            // Returning true tells ItemTouchHelper that the move was applied, so the drag
            // continues from the new position.
            return true;
        }

        protected override void OnChildDraw(
            Canvas c,
            RecyclerView recyclerView,
            ClientFinancialOverviewViewHolder viewHolder,
            float dX,
            float dY,
            int actionState,
            bool isCurrentlyActive)
        {
            // Dims the dragged row on each draw, except the one draw right after ClearView has
            // left _viewCleared set.
            if (!_viewCleared)
            {
                viewHolder.ItemView.Alpha = AlphaHalf;
            }
            else
            {
                _viewCleared = false;
            }

            base.OnChildDraw(c, recyclerView, viewHolder, dX, dY, actionState, isCurrentlyActive);
        }

        protected override void ClearView(RecyclerView recyclerView, ClientFinancialOverviewViewHolder viewHolder)
        {
            base.ClearView(recyclerView, viewHolder);
            _viewCleared = true;
            viewHolder.ItemView.Alpha = AlphaFull;
            
            // Only a drag with at least one move reaches OnItemDrop, which receives the position
            // from before the first move and the last target. A release without moving skips this
            // and leaves _viewCleared set.
            if (_originalStartPosition != null && _movedTo != null)
            {
                _adapter.OnItemDrop(_originalStartPosition.Value, _movedTo.Value);
                viewHolder.ItemView.Alpha = AlphaFull;
                _originalStartPosition = null;
                _movedTo = null;
                _viewCleared = false;
            }
        }

        protected override bool CanDropOver(RecyclerView recyclerView,
            ClientFinancialOverviewViewHolder viewHolder,
            ClientFinancialOverviewViewHolder target)
        {
            var separatorIndex = _adapter.GetNotVisibleSeparatorIndex();
            if (IsInvisibleWhileMaximumNumberOfVisibleItemsHasBeenReached(separatorIndex, viewHolder)
                && target.AdapterPosition == separatorIndex)
            {
                return false;
            }
            
            // Otherwise only movable rows or the separator row accept the drop.
            return target.IsMovable || target.CfoOptionType == ClientFinancialOverviewOptionType.Separator;
        }

        private void SetPlaceholderVisibility(int order, int separatorIndex, int movedFrom, int movedTo)
        {
            // With the separator at 3, an item of Order 1 moved from 1 to 4 makes this true (3, 1
            // < 3, 1 < 3, 4 > 2), so the placeholder is shown. Moving it from 3 back to 2 fails
            // this check and meets canHidePlaceholderFromItemWithThree instead.
            var canPlaceInBetween = separatorIndex == IndexSeparatorWithVisibleItem 
                                    && order < IndexSeparatorWithVisibleItem 
                                    && movedFrom < IndexSeparatorWithVisibleItem
                                    && movedTo > IndexSeparatorWithoutVisibleItems;
            
            var canPlaceInBetweenWhenWithoutVisibleItem = separatorIndex == IndexSeparatorWithoutVisibleItems
                                                          && order > IndexSeparatorWithoutVisibleItems
                                                          && movedFrom < IndexSeparatorWithVisibleItem
                                                          && movedTo > IndexSeparatorWithoutVisibleItems;

            var canHidePlaceholderFromItemWithThree = separatorIndex == IndexSeparatorWithVisibleItem 
                                                      && order < IndexSeparatorWithVisibleItem 
                                                      && movedFrom <= IndexSeparatorWithVisibleItem 
                                                      && movedTo < IndexSeparatorWithVisibleItem;
            
            var canHidePlaceholderWhenNoneVisible = separatorIndex == IndexSeparatorWithoutVisibleItems 
                                                    && order > IndexSeparatorWithoutVisibleItems
                                                    && movedFrom > IndexSeparatorWithoutVisibleItems 
                                                    && movedTo < IndexSeparatorWithVisibleItem;

            // When none of the four cases holds, the placeholder is left as it was.
            if (canPlaceInBetween || canPlaceInBetweenWhenWithoutVisibleItem)
            {
                _adapter.ShowPlaceholder();
            }
            else if (canHidePlaceholderFromItemWithThree || canHidePlaceholderWhenNoneVisible)
            {
                _adapter.HidePlaceholder();
            }
        }

        private static bool WantsToBeFirstInvisibleItem(ClientFinancialOverviewViewHolder target)
        {
            return target.AdapterPosition == IndexSeparatorWithThreeVisibleItems + 1;
        }

        private static bool WantsToBeSecondVisibleItem(ClientFinancialOverviewViewHolder target)
        {
            return target.AdapterPosition == IndexSeparatorWithVisibleItem + 1;
        }

        /// <summary>
        /// Compares Order, not adapter position, so the result follows the item's stored order
        /// rather than where the drag has put it.
        /// </summary>
        private static bool IsInvisibleWhileMaximumNumberOfVisibleItemsHasBeenReached(int separatorIndex,
            ClientFinancialOverviewViewHolder current)
        {
            return separatorIndex == IndexSeparatorWithThreeVisibleItems && current.Order > IndexSeparatorWithThreeVisibleItems;
        }

        private static bool IsGoingDown(ClientFinancialOverviewViewHolder current, ClientFinancialOverviewViewHolder target)
        {
            return current.AdapterPosition < target.AdapterPosition;
        }

        private static bool IsGoingUp(ClientFinancialOverviewViewHolder current, ClientFinancialOverviewViewHolder target)
        {
            return current.AdapterPosition > target.AdapterPosition;
        }

        #endregion Overrides
    }
}
