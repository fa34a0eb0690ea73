/*
 * Adds an edit mode with drag-to-reorder and swipe-to-dismiss to the swipe-menu adapter base. A
 * long click while editing hands the row's holder to the drag listener. During the drag,
 * OnItemMove only animates the row. On drop, ReorderItemCommand receives the start and end indices
 * and all rows are refreshed. A dismissed row's item is passed to DeleteItemCommand.
 */
using System;
using System.Collections;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using FenvaRex.Mobile.Core.Models.Common;
using FenvaRex.Mobile.Droid.Interfaces;
using FenvaRex.Mobile.Droid.ViewHolders;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;

namespace FenvaRex.Mobile.Droid.Adapters.Base
{
    public abstract class EditableRecyclerAdapter : SwipeMenuAdapterBase, IItemTouchHelperAdapter, IDragAndDropAdapter
    {
        #region Constructors

        protected EditableRecyclerAdapter(IMvxAndroidBindingContext bindingContext,
            IOnStartDragListener dragStartListener)
            : base(bindingContext)
        {
            _dragStartListener = dragStartListener;
        }

        #endregion

        #region Properties

        public System.Windows.Input.ICommand? DeleteItemCommand { get; set; }

        public System.Windows.Input.ICommand? ReorderItemCommand { get; set; }

        public bool IsInEditState
        {
            get => _isInEditState;
            set
            {
                _isInEditState = value;
                // Every row is rebound on each toggle so bound views can reflect the new edit
                // state.
                NotifyDataSetChanged();
            }
        }

        #endregion

        #region Interface Implementations

        public bool OnItemMove(int fromPosition, int toPosition)
        {
            // A source position of NoPosition (-1) refuses the move.
            if (fromPosition == RecyclerView.NoPosition)
            {
                return false;
            }

            // Only the displayed order changes here; the data is reordered by the command on drop.
            NotifyItemMoved(fromPosition, toPosition);
            
            return true;
        }

        public void OnItemDismiss(int position)
        {
            // Expects ItemsSourceCopy to be an IList and DeleteItemCommand to be set; the position
            // indexes that copy.
            var item = ((IList)ItemsSourceCopy!)[position];
            DeleteItemCommand!.Execute(item);
        }

        public void OnItemDrop(int fromPosition, int toPosition)
        {
            // The command gets the overall start and end of the drag, and the full refresh then
            // rebinds rows to the reordered source.
            ReorderItemCommand?.Execute(new ListItemMoveIndices(fromPosition, toPosition));
            NotifyDataSetChanged();
        }
        #endregion

        #region Overrides

        protected override void OnItemViewLongClick(object? sender, EventArgs e)
        {
            base.OnItemViewLongClick(sender, e);

            // Outside edit state, a long click only does the base behaviour.
            if (!IsInEditState)
            {
                return;
            }

            if (sender is MvxRecyclerViewHolder holder)
            {
                _dragStartListener.OnStartDrag(holder);
            }
        }

        #endregion

        #region Fields

        private readonly IOnStartDragListener _dragStartListener;
        private bool _isInEditState;

        #endregion
    }
}
