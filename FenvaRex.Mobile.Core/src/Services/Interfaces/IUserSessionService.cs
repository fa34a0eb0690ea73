using System.Threading.Tasks;

namespace FenvaRex.Mobile.Core.Services.Interfaces
{
    public interface IUserSessionService
    {
        /// <summary>
        /// Removes the stored session of the user.
        /// </summary>
        Task RemoveUserSession();
    }
}
