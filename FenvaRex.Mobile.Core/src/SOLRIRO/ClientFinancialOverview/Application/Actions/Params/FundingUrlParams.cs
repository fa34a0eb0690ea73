using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Actions.SideMenuServiceActions.Interfaces;

namespace SOLRIRO.ClientFinancialOverview.Application.Actions.Params
{
    /// <summary>
    /// Asks for the funding (deposit) page of the signed-in user.
    /// </summary>
    public class FundingUrlParams
    {
    }

    public static class FundingUrlParamsExtensions
    {
        /// <summary>
        /// The funding page's address, made by the add-funds action.
        /// </summary>
        public static Task<string> ExecuteGuarded(this ICreateAddFundsUrlAction action, FundingUrlParams parameters) => action.ExecuteGuarded();
    }
}
