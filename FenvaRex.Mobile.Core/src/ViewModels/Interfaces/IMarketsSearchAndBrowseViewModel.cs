using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using SOLRIRO.Shared.Abstractions.Interfaces;

namespace FenvaRex.Mobile.Core.ViewModels.Interfaces
{
    /// <summary>
    /// Represents logic by displaying the available tags and markets via search criteria
    /// </summary>
    public interface IMarketsSearchAndBrowseViewModel : IMarketsSearchTagsViewModel, ISetToDefaultViewModel, ISwitchAccountHandler
    {
        /// <summary>
        /// Interaction raised to the view so it can decide whether to show the spotlight.
        /// </summary>
        ICiInteraction ShowSpotlightIfNeededInteraction { get; }
    }
}
