/*
 * Gives a price-alert deletion an undo window. Hiding a row removes it from
 * DataContext.PriceAlerts and remembers where it was. Showing it again clears the pending deletion
 * info and puts the row back at that position. Execute raises a success snackbar whose Undo button
 * runs the pending deletion's rollback and whose expiry runs its commit. The delete channel
 * removes the alert from the data context, then from the repository, and then dismisses that
 * snackbar.
 */
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.PriceAlerts.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Attributes;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.Models;
using FenvaRex.Mobile.Core.PresentationObjects.PriceAlerts.Interfaces;
using JetBrains.Annotations;
using FenvaRex.Mobile.Core.ConstantsAndEnums;
using FenvaRex.Mobile.Core.Extensions.MessengerExtensions;
using FenvaRex.Mobile.Core.Payloads.Snackbars;
using MvvmCross.Commands;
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
         // HideRow and ShowRowAgain are given to the channel as a pair, and ShowRowAgain reverses
         // what HideRow did.
         HideSnackbarChannel = new ActionChannel<IPriceAlertPO>(HideRow, ShowRowAgain);
         // Only the alert's id is passed on to DeleteAsync. The tuple's CancellationToken is not
         // passed on.
         DeletePriceAlertChannel = new ActionChannel<(IPriceAlertPO, CancellationToken)>(request => DeleteAsync(request.Item1.AlertId));
      }   

      /// <summary>
      /// Holds one position only, so hiding a second row before the first is shown again overwrites
      /// it.
      /// </summary>
      private int _hiddenRowIndex;

      public ActionChannel<IPriceAlertPO> HideSnackbarChannel { get; }

      public ActionChannel<(IPriceAlertPO, CancellationToken)> DeletePriceAlertChannel { get; }

      public Task OnInvokeAsync(CancellationToken cancellationToken) => ExecuteGuarded(cancellationToken);

      /// <summary>
      /// The undo snackbar: its button rolls the pending deletion back, its expiry commits it.
      /// </summary>
      protected override Task Execute(CancellationToken cancellationToken = default)
      {
         var info = DataContext.AlertForDeletionInfo;
         _messenger.RequestDisplayingSnackbar(this, new SnackbarPayload
         {
            Key = SnackbarTypes.ToastSuccess,
            Message = LocalizationProvider?["PriceAlertHasBeenDeleted"],
            ButtonText = LocalizationProvider?["Undo"],
            ActionButtonTappedCommand = new MvxAsyncCommand(info.RollbackAsync),
            SnackbarExpiredCommand = new MvxAsyncCommand(info.CommitAsync)
         });
         return Task.CompletedTask;
      }

      public async Task Do(int alertId)
      {
         await _priceAlertsRepository.DeletePriceAlert(alertId);
         // Runs only after the repository delete completes, so a failed delete leaves the snackbar
         // up.
         _messenger.RequestDismissingSnackbar(this, SnackbarTypes.ToastSuccess);
      }

      private Task HideRow(IPriceAlertPO priceAlertPO)
      {
         // For example, hiding B in [A, B, C] stores 1 and leaves [A, C]. Showing it again inserts
         // at 1, which restores [A, B, C].
         _hiddenRowIndex = DataContext.PriceAlerts.IndexOf(priceAlertPO);
         DataContext.PriceAlerts.Remove(priceAlertPO);
         return Task.CompletedTask;
      }

      private Task ShowRowAgain(IPriceAlertPO priceAlertPO)
      {
         DataContext.AlertForDeletionInfo = null;
         DataContext.PriceAlerts.Insert(_hiddenRowIndex, priceAlertPO);
         return Task.CompletedTask;
      }

      private Task DeleteAsync(int alertId)
      {
         // The alert leaves the data context before the repository is called.
         DataContext.DeletePriceAlert(alertId);
         return Do(alertId);
      }
   }
}
