/*
 * The promo screen's binding contract: the view reads a collection of presentation items and a
 * command that starts investing.
 */
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using MvvmCross.Commands;
using System.Collections.ObjectModel;

namespace FenvaRex.Mobile.Core.ViewModels.GetShareDealingAccount
{
    public interface IPromoScreenViewModel
    {
        ObservableCollection<IPOBase> PromoItemsObservableCollection { get; }

        IMvxAsyncCommand StartInvestingCommand { get; }
    }
}
