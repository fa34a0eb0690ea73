/*
 * Lists the transaction options of an order screen in a recycler view. OnCreateView sets up the
 * list: an OrderAdapter built from the fragment's binding context is attached to the recycler
 * view. The adapter's items are bound to TransactionOptions, and
 * TransactionOptionsTemplateSelector chooses the row templates.
 */
using Android.OS;
using Android.Runtime;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Droid.Adapters.Transactions.Orders;
using FenvaRex.Mobile.Droid.Controls.RecyclerViews;
using FenvaRex.Mobile.Droid.Fragments.Base;
using FenvaRex.Mobile.Droid.TemplateSelectors.Transactions;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;

namespace FenvaRex.Mobile.Droid.Fragments.Transactions.Orders
{
    [Register("fenvarex.mobile.droid.fragments.OrderFragment")]
    public class OrderFragment: FragmentBase<OrderViewModel>
    {
        protected override int FragmentId => Resource.Layout.v2_fragment_transaction_orders;
        
        protected override bool IsBottomBarVisible => false;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            SetUpTransactionOptionsRecyclerView(FragmentView);

            return FragmentView;
        }

        private void SetUpTransactionOptionsRecyclerView(View view)
        {
            var transactionOptionsRv = view.FindViewById<CiRecyclerView>(Resource.Id.TransactionOptionsListView);
            var adapter = new OrderAdapter((IMvxAndroidBindingContext)BindingContext);
            // If the recycler view is not found, no adapter is attached, but the binding and
            // selector are still applied to the adapter.
            transactionOptionsRv?.SetAdapter(adapter, false);
            Bind(adapter);
            // The template selector is assigned after the ItemsSource binding has been applied.
            adapter.ItemTemplateSelector = new TransactionOptionsTemplateSelector();
        }

        private void Bind(OrderAdapter adapter)
        {
            var set = this.CreateBindingSet<OrderFragment, OrderViewModel>();
            set.Bind(adapter).For(p => p.ItemsSource).To(vm => vm.TransactionOptions);
            set.Apply();
        }
    }
}
