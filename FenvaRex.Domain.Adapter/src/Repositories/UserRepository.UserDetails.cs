using System.Threading.Tasks;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Domain.Adapter.Repositories
{
    /// <summary>
    /// The signed-in user as the user details service refreshes it.
    /// </summary>
    public partial class UserRepository
    {
        public IUser CurrentUserDetails => _currentUser;

        public void UpdateUser(IUser user) => _currentUser = user;

        /// <summary>
        /// No account of this server carries bet rewards, so a reload never changes them.
        /// </summary>
        public Task<bool> UpdateBetRewards() => Task.FromResult(false);
    }
}
