/*
 * Binds a market name label and a contract details label to the TradeSummary of a
 * TradeOrderSummaryViewModel.
 */
namespace FenvaRex.Mobile.iOS.Views.Portfolio
{
    using FenvaRex.Mobile.Core.Presentation.ViewModels.Portfolio;
    using FenvaRex.Mobile.iOS.UILibrary;
    using MvvmCross.Binding.BindingContext;
    using MvvmCross.Platforms.Ios.Binding.Views;

    [global::System.ComponentModel.DesignTimeVisibleAttribute(true)]
    public class TradeOrderSummaryTextView : MvxView
    {
        /// <summary>
        /// Readonly and protected, so only this class's constructors can assign it, while
        /// subclasses can read it.
        /// </summary>
        protected readonly CiLabel _detailsLabel;

        protected readonly CiLabel _marketNameLabel;

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TradeOrderSummaryTextView() 
		{
		}

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void Bind()
        {
            var bindingSet = this.CreateBindingSet<TradeOrderSummaryTextView, TradeOrderSummaryViewModel>();
            bindingSet.Bind(this._marketNameLabel).To(viewmodel => viewmodel.TradeSummary.MarketName);
            bindingSet.Bind(this._detailsLabel).To(viewmodel => viewmodel.TradeSummary.ContractDetails);
            bindingSet.Apply();
        }
    }
}
