using FenvaRex.Domain.Models.Interfaces.Aggregates;
using FenvaRex.Mobile.Core.Services.LocalizedFormattedText.Base.Interfaces;

namespace FenvaRex.Mobile.Core.Services.LocalizedFormattedText.Interfaces
{
    /// <summary>
    /// Builds the styled trade info of the positions being closed.
    /// </summary>
    public interface IClosePositionTradeInfoLocalizedService : ILocalizedFormattedTextServiceBase<IPositionsAggregate>
    {
    }
}
