using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Mobile.Core.PresentationObjects.Positions.Interfaces
{
    /// <summary>
    /// Associated positions of an order placed on all the market's positions.
    /// </summary>
    public interface IAssociatedPositionsAllOrderPO : IAssociatedPositionsPO
    {
    }

    /// <summary>
    /// Associated positions of an order that sets up the position's stop and limit.
    /// </summary>
    public interface IAssociatedPositionsSetupOrderPO : IAssociatedPositionsPO
    {
    }

    /// <summary>
    /// A financial bet shown beside the associated positions.
    /// </summary>
    public interface IFinancialBetPO
    {
    }

    /// <summary>
    /// The financial bet that stands for all the bets of a market.
    /// </summary>
    public interface IAllFinancialBetPO : IFinancialBetPO
    {
    }

    /// <summary>
    /// The transaction a confirmation submitted, with the market (contract) it was placed on.
    /// </summary>
    public interface IOrderWithContractModel : IMarketHolder
    {
        IPosition Position { get; }
    }

    /// <summary>
    /// Builds the financial bet of the associated positions.
    /// </summary>
    public interface IPositionToFinancialBetPOConverter
    {
        IFinancialBetPO CreateFinancialBetPO(IAssociatedPositionsPO associatedPositionsPO);
    }
}
