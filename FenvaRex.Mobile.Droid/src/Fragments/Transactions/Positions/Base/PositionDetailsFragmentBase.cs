/*
 * Base for position detail screens that extends the market chart fragment with a chart toggle
 * button, a margin label and a block of summary labels, and listens for long presses on the
 * toolbar. InitializeViewFields finds the views and gives the summary container its data context.
 * Bind then reads those fields to attach bindings, so the lookups must already have happened. The
 * title binding is chosen once per bind, depending on whether the summary describes a knockout
 * product. AttachEvents and DetachEvents set and clear the same toolbar listener as a pair.
 */
using Android.Views;
using FenvaRex.Domain;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Converters;
using FenvaRex.Mobile.Core.Converters.Common;
using FenvaRex.Mobile.Core.Models.Animations;
using FenvaRex.Mobile.Core.Models.FormattedText;
using FenvaRex.Mobile.Core.PresentationObjects.Portfolio.Interfaces;
using FenvaRex.Mobile.Core.StateManagers;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Portfolio;
using FenvaRex.Mobile.Droid.Fragments.Charts;
using FenvaRex.Mobile.Droid.UILibrary;
using FenvaRex.Mobile.Droid.Utilities;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding;
using MvvmCross.Platforms.Android.Binding.Views;
using MvvmCross.Platforms.Android.Views;

namespace FenvaRex.Mobile.Droid.Fragments.Transactions.Positions.Base
{
    /// <summary>
    /// TViewModel must be a ViewModelBase that also exposes the position-detail members read here,
    /// such as TransactionSummaryPO, ChartVisible and MarketPO; the fragment itself is the
    /// toolbar's long-click listener.
    /// </summary>
    public abstract class PositionDetailsFragmentBase<TViewModel> : MarketSimpleChartFragmentBase<TViewModel>, View.IOnLongClickListener
        where TViewModel : ViewModelBase, IPositionDetailsViewModelBase
    {
        private CiTextView _toolbarTitleTextView;
        private CiTextView _marketNameTextView;
        private CiTextView _marginLabel;
        private CiButton _chartFloatingButton;

        protected override void Bind(MvxFluentBindingDescriptionSet<IMvxFragmentView<TViewModel>, TViewModel> set)
        {
            base.Bind(set);

            set.Bind(this).For(p => p.ChartVisible)
                .To(vm => vm.ChartVisible);

            set.Bind(_chartFloatingButton).To(vm => vm.ChangeChartVisibility);
            set.Bind(_marginLabel).To(vm => vm.TransactionSummaryPO.MarginTitle);  
            set.Bind(TradeOrderSummaryLabelsContainer).For(p => p.DataContext)
                .To(vm => vm.TransactionSummaryPO);
            
            // IsKnockout is read only at bind time; if it changed later, the title bindings
            // already chosen would stay in place.
            if (ViewModel.TransactionSummaryPO.IsKnockout)
            {
                SetBindingsForKnockoutMarkets(set);
            }
            else
            {
                SetBindingsForRegularMarkets(set);
            }
        }

        private void SetBindingsForKnockoutMarkets(MvxFluentBindingDescriptionSet<IMvxFragmentView<TViewModel>, TViewModel> set)
        {
            // Knockout titles use styled formatted text. DirectionStateManager and StyledTextIndex
            // 1 go to the converter as its parameter, and the binding is OneTime, so later changes
            // to FormattedTitle reach neither view.
            set.Bind(_marketNameTextView).For(p => p.FormattedText)
                .To(vm => vm.TransactionSummaryPO.FormattedTitle)
                .WithConversion<FormattedTextConverter>(new SingleValueParameter
                {
                    StateManagerType = typeof(DirectionStateManager),
                    StyledTextIndex = 1
                })
                .OneTime();

            set.Bind(_toolbarTitleTextView).For(p => p.FormattedText)
                .To(vm => vm.TransactionSummaryPO.FormattedTitle)
                .WithConversion<FormattedTextConverter>(new SingleValueParameter
                {
                    StateManagerType = typeof(DirectionStateManager),
                    StyledTextIndex = 1
                })
                .OneTime();
        }

        private void SetBindingsForRegularMarkets(MvxFluentBindingDescriptionSet<IMvxFragmentView<TViewModel>, TViewModel> set)
        {
            // Regular markets show the plain MarketName, and unlike the knockout bindings these
            // are not marked OneTime.
            set.Bind(_marketNameTextView).For(p => p.Text)
                .To(vm => vm.TransactionSummaryPO.MarketName);

            set.Bind(_toolbarTitleTextView).For(p => p.Text)
                .To(vm => vm.TransactionSummaryPO.MarketName);
        }

        /// <summary>
        /// The container is looked up again on every access rather than cached, and both Bind and
        /// InitializeViewFields read it.
        /// </summary>
        public MvxFrameControl TradeOrderSummaryLabelsContainer => FragmentView.FindViewById<MvxFrameControl>(Resource.Id.IncludeTradeOrderSummaryLabels);

        protected override void InitializeViewFields()
        {
            base.InitializeViewFields();

            TradeOrderSummaryLabelsContainer.DataContext = ViewModel.TransactionSummaryPO;

            _chartFloatingButton = FragmentView.FindViewById<CiButton>(Resource.Id.ChartFloatingButton);
            // The market name view sits inside the summary labels block, so it is searched within
            // that container.
            _marketNameTextView = TradeOrderSummaryLabelsContainer?.FindViewById<CiTextView>(Resource.Id.MarketNameTextView);
            _toolbarTitleTextView = FragmentView.FindViewById<CiTextView>(Resource.Id.ToolbarTitle);
            _marginLabel = FindViewById<CiTextView>(Resource.Id.TradeTicketLabelMargin);
        }

        /// <summary>
        /// The property has no initializer and no setter, so it reports false.
        /// </summary>
        protected override bool IsBottomBarVisible { get; }

        public bool OnLongClick(View v)
        {
            // The null-conditional chain passes a null id when the view model, the market
            // presentation object or the market is missing. Returning false leaves the long click
            // unconsumed.
            QAMarketTools.ShowQAMarketTool(ViewModel?.MarketPO?.Market?.Id);
            
            return false;
        }

        protected override void AttachEvents()
        {
            base.AttachEvents();
            Toolbar.SetOnLongClickListener(this);
        }

        protected override void DetachEvents()
        {
            base.DetachEvents();
            // Clearing the listener removes the toolbar's reference to this fragment that
            // AttachEvents registered.
            Toolbar.SetOnLongClickListener(null);
        }
    }
}
