/*
 * Binds the rows of an editable watchlist management list. Every row uses one layout. Each bind
 * wires the row's delete and rename icons to commands and applies themed colors to its border,
 * dividers and icons. The constructor switches edit state on, so rows appear in their editable
 * form from the start. DeleteItemCommand and the drag listener come from the base adapter, while
 * RenameItemCommand has to be assigned by the owner before a rename icon is tapped.
 */
using System.Windows.Input;
using Android.Widget;
using FenvaRex.Mobile.Droid.Adapters.Base;
using FenvaRex.Mobile.Droid.Bindings;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.Listeners;
using FenvaRex.Mobile.Droid.Interfaces;
using AndroidX.RecyclerView.Widget;
using MvvmCross.Binding.Extensions;
using MvvmCross.DroidX.RecyclerView.ItemTemplates;
using MvvmCross.Platforms.Android.Binding.BindingContext;

namespace FenvaRex.Mobile.Droid.Adapters.Watchlists
{
    public class ManageWatchlistsAdapter : EditableRecyclerAdapter, IMvxTemplateSelector
    {
        public ManageWatchlistsAdapter(IMvxAndroidBindingContext bindingContext,
            IOnStartDragListener dragStartListener) : base(bindingContext, dragStartListener)
        {
            IsInEditState = true;
        }
        
        public ICommand RenameItemCommand { get; set; }

        /// <summary>
        /// Both template selector members return the same layout, so every item gets a single view
        /// type whatever its object.
        /// </summary>
        public int GetItemViewType(object forItemObject) => Resource.Layout.WatchlistsManage_RowViewHolder;

        public int GetItemLayoutId(int fromViewType) => Resource.Layout.WatchlistsManage_RowViewHolder;

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // Base binding runs first, then the row's controls are rewired. Holders are recycled,
            // so each bind installs fresh click listeners for the item now at this position,
            // replacing those left from the previous item.
            base.OnBindViewHolder(holder, position);

            // The item is read from ItemsSourceCopy at the bound position and captured by both
            // click listeners below.
            var item = ItemsSourceCopy[position];
            
            holder.ItemView.FindViewById<ImageView>(Resource.Id.watchlist_manage_delete)
                  .SetOnClickListener(new ClickListener(item => DeleteItemCommand.Execute(item), item));
            
            holder.ItemView.FindViewById(Resource.Id.watchlist_manage_rounded_corners_container)
                  .SetBorderTheme("manageWatchlistBorderColor", 
                                  new BorderProperties(holder.ItemView.Context, 8, 1));

            // The rename icon is tinted with the same theme key as the reorder handle and gets its
            // own command listener.
            var renameButton = holder.ItemView.FindViewById<ImageView>(Resource.Id.watchlist_manage_rename);
            renameButton.SetTintColor("watchlistIconTintColor");
            renameButton.SetOnClickListener(new ClickListener(item => RenameItemCommand.Execute(item), item));
            
            holder.ItemView.FindViewById(Resource.Id.watchlist_manage_horizontal_divider)
                  .SetBackgroundColor("manageWatchlistBorderColor");
            
            holder.ItemView.FindViewById(Resource.Id.watchlist_manage_top_padding_divider)
                  .SetBackgroundColor("manageWatchlistBorderColor");

            holder.ItemView.FindViewById<ImageView>(Resource.Id.watchlist_manage_reorder)
                  .SetTintColor("watchlistIconTintColor");
        }
    }
}
