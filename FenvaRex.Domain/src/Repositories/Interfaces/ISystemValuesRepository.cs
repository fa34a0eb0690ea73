using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;
using System.Threading;
using System.Threading.Tasks;

namespace FenvaRex.Domain.Repositories.Interfaces
{
    public interface ISystemValuesRepository
    {
        /// <summary>
        /// Loads the system values that CheckValue, GetTranslation and GetDescription read from.
        /// </summary>
        Task<bool> LoadSystemValues(CancellationToken cancellationToken);
        
        /// <summary>
        /// A lookup is identified by its type together with its id.
        /// </summary>
        ILookup CheckValue(SystemLookupType type, int id);
        
        string GetTranslation(SystemLookupType type, int id);
        
        string GetDescription(SystemLookupType type, int id);

        // No system value sets risk distances by trade type; callers fall back to none.
        IInvestmentAssetRisk GetInvestmentAssetRiskForTradeType(TradeType tradeType) => null;

        // No system value sets the CFD price display; a quote's countdown then shows no seconds.
        SystemValues GetSystemValues() => new SystemValues();
    }
}
