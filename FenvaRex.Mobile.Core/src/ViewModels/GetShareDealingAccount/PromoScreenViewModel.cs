/*
 * Backs the share-dealing-account promo screen. The constructor fills a collection with five
 * localized bullet lines, each wrapped in a BulletItemPO, and wraps the injected start-investing
 * action in an async command. Both are set once during construction. After that, the view only
 * reads them through IPromoScreenViewModel.
 */
using FenvaRex.Mobile.Core.Actions.PromoScreen.GetShareDealingAccount.Interfaces;
using FenvaRex.Mobile.Core.Attributes;
using FenvaRex.Mobile.Core.Constants;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.GetShareDealingAccount;
using FenvaRex.Mobile.Core.ViewModels.Base;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.ViewModels.GetShareDealingAccount
{
    [Title("GetShareDealingAccount")]
    public class PromoScreenViewModel : ViewModelBase<IPromoScreenParams>, IPromoScreenViewModel
    {
        private readonly IOpenReadMoreLinkAction _readMoreLinkAction;
        private ObservableCollection<IPOBase> _promoItemsObservableCollection;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PromoScreenViewModel(IOpenStartInvestingLinkAction openStartInvestingLinkAction, IOpenReadMoreLinkAction readMoreLinkAction)
        {
            // The action is captured by the lambda rather than kept in a field. Each run of the
            // command awaits its ExecuteGuarded.
            StartInvestingCommand = new MvxAsyncCommand(async () => await openStartInvestingLinkAction.ExecuteGuarded());
            _readMoreLinkAction = readMoreLinkAction;

            // The order of this list is the order in which the bullets appear in the collection.
            var bulletItemList = new List<string>()
            {
                Strings.PromoScreenList1Text,
                Strings.PromoScreenList2Text,
                Strings.PromoScreenList3Text,
                Strings.PromoScreenList4Text,
                Strings.PromoScreenList5Text
            };

            // The collection is assigned once here, already filled. Its setter is private and
            // raises no change, so the view reads it as it stands after construction.
            PromoItemsObservableCollection = new ObservableCollection<IPOBase>(bulletItemList.Select((x) => new BulletItemPO(x)));
        }

        public ObservableCollection<IPOBase> PromoItemsObservableCollection { get => _promoItemsObservableCollection; [MethodImpl(MethodImplOptions.NoInlining)] private set => _promoItemsObservableCollection = value; }

        /// <summary>
        /// This property is get-only and set only in the constructor.
        /// </summary>
        public IMvxAsyncCommand StartInvestingCommand { [MethodImpl(MethodImplOptions.NoInlining)] get; }
    }
}
