using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.WebLinks.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.ApplyForAccount.Interfaces;

namespace FenvaRex.Mobile.Core.Factories.PresentationObjects.ApplyForAccount.Interfaces
{
    /// <summary>
    /// Builds the selectable item for one of the brand's account links.
    /// </summary>
    public interface IAccountTypeSelectorPOFactory
    {
        IAccountTypeSelectorPO Build(OpenAccountLinkType openAccountLinkType, IWebLink webLink, string gainRegion);
    }
}
