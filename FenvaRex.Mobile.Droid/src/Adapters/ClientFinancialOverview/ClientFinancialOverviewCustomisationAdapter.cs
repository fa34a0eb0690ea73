/*
 * Shows the customisation list of overview options, where movable options are reordered by
 * dragging their move handle. The adapter owns an ItemTouchHelper whose callback takes this
 * adapter. The view must call AttachTouchHelperToRecyclerView for dragging to work. A long press
 * on the handle starts the drag, OnItemMove animates the row, and OnItemDrop sends the indices to
 * UpdateOptionsOrder and then refreshes. GetNotVisibleSeparatorIndex finds the NotVisibleSeparator
 * option, and the placeholder methods flip IsVisible on the one empty option.
 */
using System;
using System.Collections;
using System.Linq;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using FenvaRex.Mobile.Core.Enums.ClientFinancialOverview;
using FenvaRex.Mobile.Core.Models.Common;
using FenvaRex.Mobile.Core.PresentationObjects.ClientFinancialOverview.Interfaces;
using FenvaRex.Mobile.Droid.Helpers;
using FenvaRex.Mobile.Droid.Interfaces;
using FenvaRex.Mobile.Droid.Listeners;
using FenvaRex.Mobile.Droid.ViewHolders.ClientFinancialOverview;
using MvvmCross.Binding.Extensions;
using MvvmCross.Commands;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.DroidX.RecyclerView.ItemTemplates;
using MvvmCross.Platforms.Android.Binding.BindingContext;

namespace FenvaRex.Mobile.Droid.Adapters.ClientFinancialOverview
{
    public class ClientFinancialOverviewCustomisationAdapter : MvxRecyclerAdapter, IDragAndDropAdapter
    {
        /// <summary>
        /// Returned when no separator is found and used as the lower bound for valid move
        /// positions.
        /// </summary>
        private const int InvalidPosition = -1;

        private readonly ItemTouchHelper _itemTouchHelper;

        public ClientFinancialOverviewCustomisationAdapter(IMvxAndroidBindingContext bindingContext)
            : base(bindingContext)
        {
            _itemTouchHelper = CreateItemTouchHelper();
        }

        #region Properties

        public IMvxCommand UpdateOptionsOrder { get; set; }

        #endregion

        #region Overrides
        
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            base.OnBindViewHolder(holder, position);

            // Long press on the whole row is turned off, so a drag can start only from the handle.
            holder.ItemView.LongClickable = false;
            // Only options with IsMovable true get a long-press listener on their move handle.
            if (((IList)ItemsSource)[position] is IClientFinancialOverviewOption
                {
                    IsMovable: true
                } item)
            {
                var imageLogo = holder.ItemView.FindViewById<ImageView>(Resource.Id.moveOptionDrawable);
                imageLogo?.SetOnLongClickListener(new LongClickListener(
                    obj =>
                    {
                        // The listener receives the holder passed as its second argument and
                        // starts the drag for that row.
                        _itemTouchHelper.StartDrag((RecyclerView.ViewHolder)obj);
                    },
                    holder));
            }
        }

        public void AttachTouchHelperToRecyclerView(MvxRecyclerView recyclerView)
        {
            _itemTouchHelper.AttachToRecyclerView(recyclerView);
        }

        public bool OnItemMove(int fromPosition, int toPosition)
        {
            // Rejects -1 and any lower source position.
            if (fromPosition <= InvalidPosition)
            {
                return false;
            }

            // Only the displayed order changes; the options themselves are reordered by
            // UpdateOptionsOrder on drop.
            NotifyItemMoved(fromPosition, toPosition);
            return true;
        }

        public int GetNotVisibleSeparatorIndex()
        {
            var options = (IList)ItemsSource;
            for (var i = 0; i < options.Count; i++)
            {
                if (options[i] is IClientFinancialOverviewOption
                    {
                        ClientFinancialOverviewOptionType: ClientFinancialOverviewOptionType.NotVisibleSeparator
                    })
                {
                    return i;
                }
            }

            // -1 when the list holds no NotVisibleSeparator option.
            return InvalidPosition;
        }

        public void OnItemDrop(int fromPosition, int toPosition)
        {
            UpdateOptionsOrder?.Execute(new ListItemMoveIndices(fromPosition, toPosition));
            // The full refresh rebinds every row after the command has reordered the source.
            NotifyDataSetChanged();
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var context = new MvxAndroidBindingContext(parent.Context, BindingContext.LayoutInflaterHolder);
            var view = InflateViewForHolder(parent, viewType, context);

            var viewHolder = new ClientFinancialOverviewViewHolder(view, context)
            {
                Id = ItemTemplateSelector.GetItemLayoutId(viewType)
            };

            return viewHolder;
        }

        public void ShowPlaceholder()
        {
            // Sets IsVisible on the placeholder option itself; the adapter raises no notification
            // here.
            GetPlaceholder().IsVisible = true;
        }

        public void HidePlaceholder()
        {
            GetPlaceholder().IsVisible = false;
        }
        
        #endregion

        #region Methods

        private ItemTouchHelper CreateItemTouchHelper()
        {
            return new ItemTouchHelper(new ClientFinancialOverviewCustomisationItemTouchHelperCallback(this));
        }

        private IClientFinancialOverviewOption GetPlaceholder()
        {
            // Single needs exactly one option with IsEmpty true and throws if there are none or
            // several.
            return ItemsSource
                .Cast<IClientFinancialOverviewOption>()
                .Single(x => x.IsEmpty);
        }

        #endregion
    }
}
