/*
 * Read-only inputs for opening the portfolio. InitialScreen picks the screen shown first and
 * Status gives the portfolio item status. The active-orders aggregate and the user roles are
 * passed along with them.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.Aggregates;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.NavigationParams.Enums;

namespace FenvaRex.Mobile.Core.NavigationParams.Interfaces
{
    public interface IPortfolioPrepareParams
    {
        PortfolioScreen InitialScreen { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        PortfolioItemStatus Status { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// Handed over with the parameters, so the portfolio screen gets the aggregate from the
        /// caller.
        /// </summary>
        IActiveOrdersAggregate ActiveOrdersAggregate { get; }

        IUserRoles UserRoles { get; }
    }
}
