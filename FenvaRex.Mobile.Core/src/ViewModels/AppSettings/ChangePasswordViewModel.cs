using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Attributes;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.Shared.Infrastructure.Helpers.v2;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using SOLRIRO.FenvaRex.Core.Services.Interfaces;

namespace FenvaRex.Mobile.Core.ViewModels.AppSettings
{
    /// <summary>
    /// Where the client changes the password, opened from the settings' security section: it closes
    /// with true once the server has changed it.
    /// </summary>
    [Title("ChangePassword")]
    public class ChangePasswordViewModel : ResultViewModelBase<bool>
    {
        public ChangePasswordViewModel(IFenvaRexService fenvaRexService, IUserRepository userRepository)
        {
            ChangePasswordCommand = new MvxAsyncCommand(async () =>
            {
                try
                {
                    if ((await fenvaRexService.ChangePasswordAsync(userRepository.GetUser().Username, CurrentPassword, NewPassword, default)).IsPasswordChanged)
                        await ((IMvxNavigationService)NavigationService).Close(this, true);
                }
                catch (Exception exception) when (exception.HandleNonActionableError())
                {
                    // The server's refusal (a wrong current password) is shown; the screen stays open.
                }
            });
        }

        public string CurrentPassword { get; set; }

        public string NewPassword { get; set; }

        public IMvxAsyncCommand ChangePasswordCommand { get; }
    }
}
