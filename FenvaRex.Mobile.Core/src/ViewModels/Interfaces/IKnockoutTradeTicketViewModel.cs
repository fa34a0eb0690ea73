using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Knockouts;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Core.PresentationObjects.Trade;
using FenvaRex.Mobile.Core.ViewModels.Base;
using MvvmCross.Commands;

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

        /// <summary>
        /// Moves the ticket to its paired market (the up/down selection runs it).
        /// </summary>
        IMvxAsyncCommand ChangeKnockoutMarketCommand { get; }

        /// <summary>
        /// The up/down selection: its side is the knockout market's.
        /// </summary>
        KnockoutUpDownMarketSelectionPO KnockoutUpDownMarketSelectionPO { get; set; }

        /// <summary>
        /// The message over the buy/sell text; none on this ticket.
        /// </summary>
        ObservableValue<TicketMessagePO> TextChangeBuySellMessageObject { get; }

        /// <summary>
        /// The message over the levels while they load.
        /// </summary>
        ObservableValue<TicketMessagePO> LevelsMessageObject { get; }

        /// <summary>
        /// The knockout prices of each bet type the market has; a market without bet types has none.
        /// </summary>
        IReadOnlyDictionary<string, KnockoutBetTypesPricePO> BetTypesPricesPO { get; }

        /// <summary>
        /// The bet type traded; none for a market without bet types.
        /// </summary>
        string BetType { get; }

        /// <summary>
        /// The knockout price of the bet type traded, for the side traded.
        /// </summary>
        IFormattedDecimal SelectedKnockoutPricePO { get; set; }

        /// <summary>
        /// Whether the levels listed still fit the ticket's market.
        /// </summary>
        Task<bool> IsDirectionValidForLevelsAsync(CancellationToken cancellationToken);

        /// <summary>
        /// Lists the levels of the ticket's market (and picks one).
        /// </summary>
        Task LoadLevelsAsync(CancellationToken cancellationToken);
    }
}
