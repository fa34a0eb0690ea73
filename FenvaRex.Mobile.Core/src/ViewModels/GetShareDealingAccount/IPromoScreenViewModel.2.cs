/*
 * Contract for a promo screen prepared with promo screen parameters, showing an observable list of
 * promo items and offering an async start-investing command.
 */
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Base;
using MvvmCross.Commands;
using System.Collections.ObjectModel;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;

namespace FenvaRex.Mobile.Core.ViewModels.GetShareDealingAccount
{
    public interface IPromoScreenViewModel : IViewModelBase<IPromoScreenParams>
    {
        ObservableCollection<IPOBase> PromoItemsObservableCollection { get; }
        IMvxAsyncCommand StartInvestingCommand { get; }
    }
}
