using System.Threading;
using System.Threading.Tasks;

namespace FenvaRex.Mobile.Core.Services.Interfaces
{
    public interface IUserDetailsService
    {
        /// <summary>
        /// Loads the user data the app needs after sign-in.
        /// </summary>
        Task LoadInitialData();

        Task RefreshUserAccountInformation();

        /// <summary>
        /// Loads the signed-in user's details, as the log-in does once authenticated.
        /// </summary>
        Task GetUserDetailsAsync(CancellationToken cancellationToken);
    }
}
