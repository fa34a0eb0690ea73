using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Attributes;
using FenvaRex.Mobile.Core.ViewModels.Base;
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
                if ((await fenvaRexService.ChangePasswordAsync(userRepository.GetUser().Username, CurrentPassword, NewPassword, default)).IsPasswordChanged)
                    await ((IMvxNavigationService)NavigationService).Close(this, true);
            });
        }

        public string CurrentPassword { get; set; }

        public string NewPassword { get; set; }

        public IMvxAsyncCommand ChangePasswordCommand { get; }
    }
}
