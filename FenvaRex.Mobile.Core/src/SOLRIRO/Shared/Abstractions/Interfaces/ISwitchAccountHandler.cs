using FenvaRex.Domain.Models.Interfaces;
namespace SOLRIRO.Shared.Abstractions.Interfaces
{
    using global::FenvaRex.Domain.Models.Interfaces;
    using System.Runtime.CompilerServices;
    using System.Threading.Tasks;

    ///<summary>
    /// Concrete representation of ISwitchAccountHandler
    /// </summary>
    public interface ISwitchAccountHandler
    {
        /// <summary>
        /// Actions to take when the user switches their account
        /// </summary>
        /// <param name="user">authenticated user after switch.</param>
        /// <returns>The <see cref="Task" /></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task OnAccountSwitched(IUser user);
    }
}
