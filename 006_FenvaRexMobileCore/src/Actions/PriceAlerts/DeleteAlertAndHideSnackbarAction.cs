using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.PriceAlerts.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Attributes;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.Models;
using FenvaRex.Mobile.Core.PresentationObjects.PriceAlerts.Interfaces;
using JetBrains.Annotations;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;

namespace FenvaRex.Mobile.Core.Actions.PriceAlerts
{
   /// <summary>
   /// Deletes a price alert and hides its snackbar. The data context is the price-alerts
   /// presentation object.
   /// </summary>
   public class DeleteAlertAndHideSnackbarAction : GuardedDataContextAction<IPriceAlertsPO>, IDeleteAlertAndHideSnackbarAction
   {
      private readonly IPriceAlertsRepository _priceAlertsRepository;
      /// <summary>
      /// The messenger carries the snackbar hide request to its subscribers.
      /// </summary>
      private readonly IMvxMessenger _messenger;

      public DeleteAlertAndHideSnackbarAction(IPriceAlertsRepository priceAlertsRepository, IMvxMessenger messenger)
      {
         _priceAlertsRepository = priceAlertsRepository;
         _messenger = messenger;
      }   
   }
}
