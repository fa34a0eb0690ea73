using SOLRIRO.Shared.Abstractions.PresentationObjects;

namespace FenvaRex.Mobile.Core.ViewModels.Interfaces
{
    /// <summary>
    /// A screen that shows the crypto provider's disclaimer.
    /// </summary>
    public interface ICryptoDisclaimerViewModel : IDisclaimerViewModel
    {
        IZeroHashDisclaimerPO ZeroHashDisclaimer { get; }
    }
}
