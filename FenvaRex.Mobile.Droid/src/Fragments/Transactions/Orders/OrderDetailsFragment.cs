/*
 * Shows the details of one order on Android and lets the user cancel or update it, driven by an
 * OrderDetailsViewModel. InitializeViewFields looks up the views. BeforeBind creates the options
 * adapter and picks its item template selector. Bind then ties the adapter, the direction
 * selector, the chart visibility and the buttons to view-model properties and commands, so the
 * fields and adapter must exist before Bind runs. Texts and colors come from the view model's
 * localization provider and theme repository. A long press on the toolbar opens a market tool for
 * the order's market, and the options menu is built from the view model's navigation bar actions.
 */
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Core.ViewModels.Orders;
using FenvaRex.Mobile.Droid.Adapters.Transactions.Orders;
using FenvaRex.Mobile.Droid.Attributes.Presentation;
using FenvaRex.Mobile.Droid.Controls.RecyclerViews;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.Extensions.MenuExtensions;
using FenvaRex.Mobile.Droid.Fragments.Charts;
using FenvaRex.Mobile.Droid.TemplateSelectors.Transactions;
using FenvaRex.Mobile.Droid.UILibrary;
using FenvaRex.Mobile.Droid.Utilities;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Plugin.Visibility;
using MvvmCross.Platforms.Android.Binding;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views;

namespace FenvaRex.Mobile.Droid.Fragments.Transactions.Orders
{
    /// <summary>
    /// Presents the fragment as a detail view in content_frame, entering from the left and exiting
    /// to the right, added to the back stack and popped inclusively.
    /// </summary>
    [CiDetailPresentation(typeof(ShellViewModel), Resource.Id.content_frame, false,
        Resource.Animation.fragment_enter_from_left, Resource.Animation.fragment_exit_to_right,
        Resource.Animation.fragment_enter_from_left, Resource.Animation.fragment_exit_to_right,
        int.MinValue, null, false, null, "", MvxPopBackStack.Inclusive, false, AddToBackStack = true)]
    [Register("fenvarex.mobile.droid.fragments.OrderDetailsFragment")]
    public class OrderDetailsFragment : MarketSimpleChartFragmentBase<OrderDetailsViewModel>, View.IOnLongClickListener
    {
        /// <summary>
        /// Created in BeforeBind; its ItemsSource follows the view model's TransactionOptions.
        /// </summary>
        private OrderAdapter _optionsAdapter;
        private View _buttonsBackgroundView;
        private CiButton _cancelOrderButton;
        private CiButton _updateOrderButton;
        private CiButton _cancelDMAOrderButton;
        private CiRecyclerView _recyclerView;
        private CiMarketDirectionSegmentedControlView _directionSelectionOrderDetails;
        private LinearLayout _nestedScrollViewRootLayout;
        /// <summary>
        /// Starts as true, so a first bound value of true causes no flip and a first value of false
        /// does.
        /// </summary>
        private bool _isAdvancedTicket = true;
        /// <summary>
        /// Uses the same id as MainButtonResourceId and is shown or hidden through
        /// UpdateOrderVisible.
        /// </summary>
        private Group _orderOptionsVisibilityGroup;

        protected override void SetupTexts()
        {
            base.SetupTexts();
            ILocalizationProvider localize = ViewModel.LocalizationProvider;
            // Both cancel buttons use the same DeleteOrder text; only their bindings differ.
            _cancelOrderButton.Text = localize["DeleteOrder"];
            _updateOrderButton.Text = localize["UpdateOrder"];
            _cancelDMAOrderButton.Text = localize["DeleteOrder"];
        }

        protected override void SetupColors()
        {
            base.SetupColors();
            var theme = ViewModel.ThemeRepository;
            // The area behind the buttons uses the trade ticket simulation color, while the scroll
            // content uses the general background color.
            _buttonsBackgroundView.SetBackgroundColor(theme["tradeTicketSimulationBackgroundColor"].ToAndroidColor());
            _nestedScrollViewRootLayout.SetBackgroundColor(theme["backgroundColor"].ToAndroidColor());
        }

        protected override void BeforeBind() {
            base.BeforeBind();
            // The adapter shares this fragment's binding context, so its item bindings resolve
            // against the same data.
            _optionsAdapter = new OrderAdapter((MvvmCross.Platforms.Android.Binding.BindingContext.IMvxAndroidBindingContext)this.BindingContext);
            _recyclerView.SetAdapter(_optionsAdapter, false);
            // The selector is chosen once, from IsEditingDMA at bind time, and later changes to
            // that flag do not swap it.
            _optionsAdapter.ItemTemplateSelector = ViewModel.IsEditingDMA ? new DMATransactionOptionsTemplateSelector() : new TransactionOptionsTemplateSelector();
        }

        protected override void Bind(MvxFluentBindingDescriptionSet<IMvxFragmentView<OrderDetailsViewModel>, OrderDetailsViewModel> set)
        {
            base.Bind(set);
            set.Bind(this).For(p => p.ChartVisible).To(vm => vm.ChartVisible);
            set.Bind(_directionSelectionOrderDetails).For(p => p.DataContext).To(vm => vm.MarketDirectionSelection);
            set.Bind(_optionsAdapter).For(p => p.ItemsSource).To(vm => vm.TransactionOptions);
            // Writing this property runs the setter below, which plays the flip animation.
            set.Bind(this).For(p => p.IsAdvancedTicket).To(vm => vm.IsAdvancedTicket);

            BindTransactionErrorInvertedVisibilityGroup(set);
            BindButtons(set);
        }

        private void BindTransactionErrorInvertedVisibilityGroup(MvxFluentBindingDescriptionSet<IMvxFragmentView<OrderDetailsViewModel>, OrderDetailsViewModel> set) {
            // The chart container, its shadow and the floating chart button all follow
            // ChartHookVisible, where true gives Visible and false gives Gone.
            set.Bind(ChartContainer).For(v => v.Visibility).To(vm => vm.ChartHookVisible).WithConversion<MvxVisibilityValueConverter>();
            set.Bind(ShadowForChartContainer).For(v => v.Visibility).To(vm => vm.ChartHookVisible).WithConversion<MvxVisibilityValueConverter>();
            set.Bind(ChartFloatingButton).For(v => v.Visibility).To(vm => vm.ChartHookVisible).WithConversion<MvxVisibilityValueConverter>();
        }

        private void BindButtons(MvxFluentBindingDescriptionSet<IMvxFragmentView<OrderDetailsViewModel>, OrderDetailsViewModel> set)
        {
            // ViewModel.Order is read when Bind runs, so the command receives that order object as
            // its parameter even if the property changes later.
            set.Bind(_cancelOrderButton).For(v => v.BindClick()).To(vm => vm.CancelOrderCommand).WithConversion<MvvmCross.Binding.ValueConverters.MvxCommandParameterValueConverter>(ViewModel.Order);
            set.Bind(_updateOrderButton).For(v => v.BindClick()).To(vm => vm.UpdateCommand);
            set.Bind(_updateOrderButton).For(v => v.Enabled).To(vm => vm.IsUpdateOrderButtonEnabled);
            set.Bind(_cancelDMAOrderButton).For(v => v.BindClick()).To(vm => vm.CancelOrderCommand).WithConversion<MvvmCross.Binding.ValueConverters.MvxCommandParameterValueConverter>(ViewModel.Order);
            // Only the DMA cancel button has a bound visibility; the regular cancel button is
            // shown or hidden through the layout and the option group.
            set.Bind(_cancelDMAOrderButton).For(v => v.Visibility).To(vm => vm.IsUpdateDMAVisible).WithConversion<MvxVisibilityValueConverter>();
            set.Bind(ChartFloatingButton).For(v => v.BindClick()).To(vm => vm.ChangeChartVisibility);
            set.Bind(_orderOptionsVisibilityGroup).For(v => v.Visibility).To(vm => vm.UpdateOrderVisible).WithConversion<MvxVisibilityValueConverter>();
        }

        public bool IsAdvancedTicket
        {
            get => _isAdvancedTicket;

            set
            {
                // Skips the animation when the bound value repeats, so it plays only on a real
                // change.
                if (_isAdvancedTicket == value) return;
                _isAdvancedTicket = value;
                // If the animator layout is missing, the null check skips the flip; the callback
                // passed in does nothing.
                FindViewById(Resource.Id.animatorConstraintLayout)?.AnimateFlip(() =>
                {
                });
            }
        }

        /// <summary>
        /// The outer layout and the content layout are inflated separately, and the content goes
        /// into content_frame.
        /// </summary>
        protected override int FragmentId => Resource.Layout.fragment_order_details;
        protected override int FragmentContentViewId => Resource.Layout.fragment_order_details_layout_content;
        protected override int FragmentContentViewContainerId => Resource.Id.content_frame;
        protected override bool IsBottomBarVisible => false;
        protected override int ConstraintLayoutForAnimationResourceId => Resource.Id.animatorConstraintLayout;
        protected override bool HasDynamicMenu => true;
        /// <summary>
        /// The chart is placed under the buttons background view.
        /// </summary>
        protected override int ViewToPutChartUnderResourceId => Resource.Id.buttonsBackgroundView;
        protected override int MainButtonResourceId => Resource.Id.onlyOneButtonView;

        public bool OnLongClick(View v)
        {
            // The null-conditional chain passes a null id when the view model, market or market
            // object is missing.
            QAMarketTools.ShowQAMarketTool(ViewModel?.MarketPO?.Market?.Id);
            // Returning false leaves the long press unconsumed.
            return false;
        }

        public override View? OnCreateView(LayoutInflater inflater, ViewGroup? container, Bundle? savedInstanceState)
        {
            // The base view is discarded and FragmentView, set up by the base, is returned
            // instead.
            base.OnCreateView(inflater, container, savedInstanceState);
            // Enabling the options menu makes Android call OnCreateOptionsMenu below.
            HasOptionsMenu = true;
            return FragmentView;
        }

        public override void OnCreateOptionsMenu(IMenu? menu, MenuInflater? inflater)
        {
            // The menu is stored in Menu and built from the theme and the view model's navigation
            // bar actions, in line with HasDynamicMenu.
            Menu = menu.CreateMenu(Context!, ViewModel.ThemeRepository, ViewModel.NavigationBarActions);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            item.HandleClick(ViewModel.NavigationBarActions);
            // The matching navigation action is run first, then the base handling decides the
            // return value.
            return base.OnOptionsItemSelected(item);
        }

        protected override void AttachEvents()
        {
            base.AttachEvents();
            // Paired with DetachEvents, which clears the listener so the toolbar stops calling
            // back into this fragment.
            Toolbar.SetOnLongClickListener(this);
        }

        protected override void DetachEvents()
        {
            base.DetachEvents();
            Toolbar.SetOnLongClickListener(null);
        }

        protected override void InitializeViewFields()
        {
            base.InitializeViewFields();
            // The null-forgiving lookups assume fragment_order_details contains every one of these
            // ids.
            _buttonsBackgroundView = FindViewById<View>(Resource.Id.buttonsBackgroundView)!;
            _cancelOrderButton = FindViewById<CiButton>(Resource.Id.cancelOrderButton)!;
            _updateOrderButton = FindViewById<CiButton>(Resource.Id.updateOrderButton)!;
            _cancelDMAOrderButton = FindViewById<CiButton>(Resource.Id.cancelDMAOrderButton)!;
            _recyclerView = FindViewById<CiRecyclerView>(Resource.Id.orderDetailsOptionsRecyclerView)!;
            _directionSelectionOrderDetails = FindViewById<CiMarketDirectionSegmentedControlView>(Resource.Id.directionSelectionOrderDetails)!;
            _nestedScrollViewRootLayout = FindViewById<LinearLayout>(Resource.Id.NestedScrollViewRootLayout)!;
            _orderOptionsVisibilityGroup = FindViewById<Group>(Resource.Id.onlyOneButtonView)!;
        }
    }
}
