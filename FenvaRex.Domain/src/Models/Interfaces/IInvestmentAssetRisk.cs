namespace FenvaRex.Domain.Models.Interfaces
{
    /// <summary>
    /// The risk-management distances of stop and limit for one trade type.
    /// </summary>
    public interface IInvestmentAssetRisk
    {
        decimal? RiskManagementStopDistance { get; }

        decimal? RiskManagementLimitDistance { get; }
    }
}
