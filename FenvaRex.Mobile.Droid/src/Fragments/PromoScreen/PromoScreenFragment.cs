/*
 * Shows a promotional screen as a detail page in the shell's tab container, with the bottom bar
 * hidden. OnCreateView looks up the views and then binds. BeforeBind attaches a recycler adapter
 * that uses a template selector. The fluent binding set connects the list to the view model's
 * Items and the button to its ActionCommand. The button's text and style are copied from the view
 * model once rather than bound, so later changes to ActionText or ActionButtonStyle do not reach
 * the view.
 */
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using FenvaRex.Mobile.Core.Services.Themes;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Core.ViewModels.PromoScreen;
using FenvaRex.Mobile.Droid.Activities;
using FenvaRex.Mobile.Droid.Adapters.GetShareDealingAccount;
using FenvaRex.Mobile.Droid.Attributes.Presentation;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.Fragments.Base;
using FenvaRex.Mobile.Droid.TemplateSelectors.GetShareDealingAccount;
using FenvaRex.Mobile.Droid.UILibrary;
using FenvaRex.Mobile.Droid.Util;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Droid.Fragments.PromoScreen
{
    [CiDetailPresentation(typeof(ShellViewModel), place: Resource.Id.navigationTabFragmentContainer, AddToBackStack = true)]
    [Register("fenvarex.mobile.droid.fragments.PromoScreenFragment")]
    public class PromoScreenFragment : FragmentBase<PromoScreenViewModel>
    {
        private MvvmCross.DroidX.RecyclerView.MvxRecyclerView _promoScreenTable;
        private FrameLayout _startInvestingButtonSpaceView;
        private CiButton _startInvestingButton;

        protected override int FragmentId => Resource.Layout.PromoScreenFragment;

        protected override bool IsBottomBarVisible => false;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            
            // The overrides below dereference these fields, so the lookups have to happen before
            // Bind() and anything else that calls those overrides.
            InitializeViewFields();
            Bind();

            return FragmentView;
        }

        protected override void InitializeViewFields()
        {
            _startInvestingButton = FindViewById<CiButton>(Resource.Id.startInvestingButton);
            _startInvestingButtonSpaceView = FindViewById<FrameLayout>(Resource.Id.startInvestingButtonSpaceView);
            _promoScreenTable = FindViewById<MvvmCross.DroidX.RecyclerView.MvxRecyclerView>(Resource.Id.promoScreenTable);
        }

        /// <summary>
        /// Only the spacer around the button gets a theme color; the SetBackgroundColor extension
        /// resolves the key.
        /// </summary>
        protected override void SetupColors() => _startInvestingButtonSpaceView.SetBackgroundColor("promoScreenSecondaryBackgroundColor");

        protected override void BeforeBind()
        {
            // The template selector picks a row layout per item, so one Items list can hold mixed
            // item kinds.
            var promoScreenItemsRecyclerAdapter = new PromoScreenItemsRecyclerAdapter(BindingContext, new PromoScreenItemsTemplateSelector());
            _promoScreenTable.SetAdapter(promoScreenItemsRecyclerAdapter);
        }

        protected override void SetupTexts()
        {
            _startInvestingButton.Text = ViewModel.ActionText;
        }

        protected override void Bind(MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<MvvmCross.Platforms.Android.Views.IMvxFragmentView<PromoScreenViewModel>, PromoScreenViewModel> set)
        {
            base.Bind(set);
            
            // ItemsSource is bound rather than assigned, so the list follows updates of Items.
            set.Bind(_promoScreenTable).For(v => v.ItemsSource).To(vm => vm.Items);
            
            set.Bind(_startInvestingButton).To(vm => vm.ActionCommand);
            // The style is assigned once from the view model and is not bound.
            _startInvestingButton.ButtonStyle = ViewModel.ActionButtonStyle;
        }
    }
}
