/*
 * Adds a market direction segmented control to the chart fragment. The base class finds its views
 * first, then the control is looked up by id. After the base bindings, the control's DataContext
 * is bound to the view model's MarketDirectionSelectionPO.
 */
using MvvmCross.Binding.BindingContext;
using FenvaRex.Mobile.Core.ViewModels.Charts.Interfaces;
using FenvaRex.Mobile.Droid.UILibrary;
using SOLRIRO.Markets.Contracts.PresentationObjects;

namespace FenvaRex.Mobile.Droid.Fragments.Base
{
    public abstract class MarketDirectionWithChartFragmentBase<TViewModel> : SimpleChartFragmentBase<TViewModel>
        where TViewModel : class, IChartContainerViewModelBase, IMarketDirectionSelectionHolder
    {
        private CiMarketDirectionSegmentedControlView _marketDirectionSelection;

        protected override void InitializeViewFields()
        {
            base.InitializeViewFields();

            // Must be assigned before Bind runs, because the binding targets this field.
            _marketDirectionSelection = FragmentView.FindViewById<CiMarketDirectionSegmentedControlView>(Resource.Id.marketDirectionSelection);
        }

        protected override void Bind(MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<MvvmCross.Platforms.Android.Views.IMvxFragmentView<TViewModel>, TViewModel> set)
        {
            base.Bind(set);

            set.Bind(_marketDirectionSelection)
               .For(p => p.DataContext)
               .To(vm => vm.MarketDirectionSelectionPO);
        }
    }
}
