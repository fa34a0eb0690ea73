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
    }
}
