using System.Threading.Tasks;

using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Common.Interfaces;

namespace FenvaRex.Mobile.Core.Strategies.PushNotification.Interfaces
{
    public interface INotificationConfirmationTriggerStrategy
    {
        /// <summary>
        /// Check this before calling ShowNotificationConfirmation.
        /// </summary>
        bool CanShowNotificationConfirmation { get; }

        /// <summary>
        /// Returns the dialog option the user picked.
        /// </summary>
        Task<DialogOption> ShowNotificationConfirmation(IDialog dialog);

        /// <summary>
        /// Whether the confirmation is to be offered now.
        /// </summary>
        Task<bool> ShouldConfirmAsync();
    }
}
