using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Messenger.Messages.Connectivity;
using SOLRIRO.FenvaRex.Common.Enums;

namespace FenvaRex.Mobile.Core.PresentationObjects.Market.Overview
{
    public partial class MarketOverviewTabsPO
    {
        public MarketOverviewPricePO PricePO { get; init; }

        /// <summary>
        /// Reads the quote of the market shown again, when it is the one asked for.
        /// </summary>
        public Task RefreshQuoteForMarketAsync(int? epic, bool notifyAboutLongOperation) =>
            PricePO != null && epic != null && PricePO.Epic == epic ? PricePO.RefreshAsync() : Task.CompletedTask;

        /// <summary>
        /// Back online, the quote shown is read again.
        /// </summary>
        public Task RefreshAndUpdateStatusInfoFor(InternetConnectionChangedMessage message) =>
            message.NetworkState == NetworkAccess.Internet ? RefreshQuoteForMarketAsync(PricePO?.Epic, false) : Task.CompletedTask;
    }
}
