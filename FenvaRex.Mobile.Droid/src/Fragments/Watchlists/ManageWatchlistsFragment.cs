/*
 * Shows the user's watchlists in a list that can be reordered by dragging, and adds a menu action
 * for creating a new watchlist. OnCreateView builds an adapter, binds its items and its reorder,
 * delete and rename commands to the view model, then attaches an ItemTouchHelper whose callback
 * wraps that same adapter. The adapter gets this fragment as its IOnStartDragListener, so a drag
 * it starts comes back through OnStartDrag to the touch helper.
 */
using Android.OS;
using Android.Runtime;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Droid.Adapters.Watchlists;
using FenvaRex.Mobile.Droid.Attributes.Presentation;
using FenvaRex.Mobile.Droid.Controls.RecyclerViews;
using FenvaRex.Mobile.Droid.Fragments.Base;
using FenvaRex.Mobile.Droid.Helpers;
using FenvaRex.Mobile.Droid.Interfaces;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using SOLRIRO.Watchlists.Application.ViewModels;

namespace FenvaRex.Mobile.Droid.Fragments.Watchlists
{
    [CiDetailPresentation(typeof(ShellViewModel), Resource.Id.content_frame, false, Resource.Animation.enter_from_right,
    Resource.Animation.exit_to_left, Resource.Animation.enter_from_right, Resource.Animation.exit_to_left,
    backstackImportance: int.MinValue,
    popBackStack: MvxPopBackStack.CurrentDetail, AddToBackStack = true)]
    [Register("fenvarex.mobile.droid.fragments.ManageWatchlistsFragment")]
    public class ManageWatchlistsFragment : FragmentBase<ManageWatchlistsViewModel>, IOnStartDragListener
    {
        protected override int FragmentId => Resource.Layout.fragment_watchlists_manage;
        protected override int? MenuResourceId => Resource.Menu.new_watchlist_menu;

        private ItemTouchHelper _itemTouchHelper;
        private ManageWatchlistsAdapter _adapter;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Runs before FindViewById, so the recycler view is looked up only after the base
            // class has set up the fragment's view; its return value is not used.
            base.OnCreateView(inflater, container, savedInstanceState);

            var recyclerView = FindViewById<CiRecyclerView>(Resource.Id.recycler_view);
            // Passing this lets the adapter start drags through OnStartDrag.
            _adapter = new ManageWatchlistsAdapter(BindingContext, this);
            recyclerView.SetAdapter(_adapter, true);

            // Must come after _adapter is assigned, because every binding in Bind targets
            // _adapter.
            Bind();
            HasOptionsMenu = true;

            // The callback wraps the same adapter instance that holds the bound commands.
            ItemTouchHelper.Callback callback = new SimpleItemTouchHelperCallback(_adapter);
            _itemTouchHelper = new ItemTouchHelper(callback);
            _itemTouchHelper.AttachToRecyclerView(recyclerView);

            return FragmentView;
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Only this item runs a command, and the base method is still called.
            if (item.ItemId == Resource.Id.fab_add_watchlist)
            {
                ViewModel.CreateWatchlistCommand.Execute();
            }
            return base.OnOptionsItemSelected(item);
        }

        public void OnStartDrag(RecyclerView.ViewHolder viewHolder)
        {
            // _itemTouchHelper is assigned only in OnCreateView, so calling this earlier throws a
            // NullReferenceException.
            _itemTouchHelper.StartDrag(viewHolder);
        }

        private void Bind()
        {
            var bindingSet = this.CreateBindingSet<ManageWatchlistsFragment, ManageWatchlistsViewModel>();

            bindingSet.Bind(_adapter).For(p => p.ItemsSource).To(vm => vm.CollectionItems);
            bindingSet.Bind(_adapter).For(p => p.ReorderItemCommand).To(vm => vm.ReorderWatchlistsCommand);
            bindingSet.Bind(_adapter).For(p => p.DeleteItemCommand).To(vm => vm.DeleteWatchlistCommand);
            bindingSet.Bind(_adapter).For(p => p.RenameItemCommand).To(vm => vm.RenameWatchlistCommand);

            // The bindings declared above take effect only once Apply is called.
            bindingSet.Apply();
        }
    }
}
