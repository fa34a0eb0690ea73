/*
 * Asks the signed-in user to confirm before acting on a push notification received in the
 * foreground. When the payload's category equals the subclass's InstanceCategory, it shows a
 * cancellable two-button dialog. Choosing the first button awaits the subclass's
 * PerformNotificationAction with the same payload. Services arrive through the IInjector Inject
 * methods, not the constructor, so the user repository and dialog service must be injected before
 * Execute runs. Subclasses supply the category, the first button's label and the action itself.
 */
using System.Threading.Tasks;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Constants;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Enums.PushNotifications;
using FenvaRex.Mobile.Core.Localization;
using FenvaRex.Mobile.Core.Models.PushNotifications;
using FenvaRex.Mobile.Core.Services.Interfaces;
using JetBrains.Annotations;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;

namespace FenvaRex.Mobile.Core.Actions.PushNotifications.Base
{
   public abstract class NotificationActionBase : GuardedResultAction<PushPayload, bool>, IInjector<IUserRepository>, IInjector<IMvxNavigationService>
      , IInjector<IDialogService>, IInjector<IMvxMessenger>
   {
      /// <summary>
      /// Set only by Inject and kept protected so subclasses can navigate directly; the stop/limit
      /// handler relies on it.
      /// </summary>
      protected IMvxNavigationService MvxNavigationService;

      private IUserRepository _userRepository;
      private IDialogService _dialogService;
      
      protected abstract string FirstButtonText { get; }
      protected abstract FenvaRexNotificationAction InstanceNotificationAction { get; }
      protected abstract string InstanceCategory { get; }

      public void Inject(IUserRepository service)
      {
         _userRepository = service;
      }

      public void Inject(IMvxNavigationService service)
      {
         MvxNavigationService = service;
      }

      public void Inject(IDialogService service)
      {
         _dialogService = service;
      }

      public void Inject(IMvxMessenger service)
      {
      }

      /// <summary>
      /// Asks the signed-in user, with the notification's button, whether to act on a notification of
      /// this handler's category; the first button runs the action. An answered prompt is handled;
      /// no user or another category leaves the notification unhandled.
      /// </summary>
      protected override async Task<bool> Execute(PushPayload parameter, CancellationToken cancellationToken = default)
      {
         // The user check runs first, so with no user the category is never compared. A payload
         // with category "OSL" reaching the "PA" handler returns false and shows no dialog.
         if (!_userRepository.TryGetUser(out _) || parameter.Payload.Category != InstanceCategory)
         {
            return false;
         }

         var result = await _dialogService.ShowDialog(DialogBuilder.Builder
            .AddFirstButton(FirstButtonText)
            .AddSecondButton(LocalizationProviderLocator.LocalizationProvider["Cancel"])
            .SetCancellable(true)
            .Create());

         // The null-conditional keeps a null dialog result from throwing; any answer other than
         // First skips the action.
         if (result?.Option == DialogOption.First)
         {
            await PerformNotificationAction(parameter);
         }

         // True comes back once the dialog has been shown, whatever the answer.
         return true;
      }

      protected abstract Task PerformNotificationAction(PushPayload pushPayload);
   }
}
