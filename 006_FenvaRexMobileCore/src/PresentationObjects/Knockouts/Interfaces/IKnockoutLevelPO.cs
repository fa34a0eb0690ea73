using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;

namespace FenvaRex.Mobile.Core.PresentationObjects.Knockouts.Interfaces
{
    /// <summary>
    /// One knockout level of a market's list; IsSelected marks the chosen one.
    /// </summary>
    public interface IKnockoutLevelPO : IPOBase
    {
        IFormattedDecimal FormattedValue { get; set; }

        bool IsSelected { get; set; }

        bool IsValid { get; set; }
    }
}
