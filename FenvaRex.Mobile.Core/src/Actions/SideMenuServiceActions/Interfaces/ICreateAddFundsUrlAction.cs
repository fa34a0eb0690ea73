using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Actions.Base.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.SideMenuServiceActions.Interfaces
{
    /// <summary>
    /// Creates the URL of the add-funds (deposit) page.
    /// </summary>
    public interface ICreateAddFundsUrlAction : IGuardedResultAction<string>
    {
        /// <summary>
        /// The funding page URL for the signed-in user.
        /// </summary>
        Task<string> Create();
    }
}
