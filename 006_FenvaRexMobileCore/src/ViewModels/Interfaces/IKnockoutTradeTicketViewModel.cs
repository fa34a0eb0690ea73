using System;
using FenvaRex.Mobile.Core.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Knockouts;
using FenvaRex.Mobile.Core.PresentationObjects.Market;

namespace FenvaRex.Mobile.Core.ViewModels.Interfaces
{
    /// <summary>
    /// The knockout part of a trade ticket (KnockoutTradeTicketViewModel), held by ITradeTicketViewModel.
    /// </summary>
    public interface IKnockoutTradeTicketViewModel : IKnockoutLevelsListHolder
    {
        /// <summary>
        /// Set while the paired market loads.
        /// </summary>
        bool IsLoading { get; set; }

        /// <summary>
        /// The ticket's market.
        /// </summary>
        int MarketId { get; }

        /// <summary>
        /// The id of the market paired with the ticket's; none when it has none.
        /// </summary>
        int? PairedMarketId { get; }

        IMarketPO PairedMarket { get; set; }

        /// <summary>
        /// The paired market's minimum distance.
        /// </summary>
        decimal? MinDistance { get; set; }

        IMarket Market { get; }

        KnockoutMarketNamePO MarketName { get; }

        KnockoutToolbarPO ToolbarViewModel { get; }

        KnockoutMarketDirectionPO KnockoutMarketDirectionViewModel { get; }

        /// <summary>
        /// Brings the ticket's editing control to the current market.
        /// </summary>
        void UpdateEditingControl();

        /// <summary>
        /// Run (on the main thread) each time a level is picked.
        /// </summary>
        Action OnSelectedKnockoutLevelChanged { set; }
    }
}
