/*
 * Builds the web page address of a market from a template stored per account operator. The market
 * information tab and the trading widget actions both use it and differ only in the template key
 * they pass. The placeholder in the template is replaced by the market id, and a culture query
 * parameter is appended. Without a user, a current account operator or a template, the result is
 * null.
 */
using System.Threading.Tasks;
using FenvaRex.Domain.Repositories.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.MarketDetails
{
    /// <summary>
    /// The address of a market's web page: the account operator's address template (an interesting
    /// item) with the market's id at its first place and the app's culture appended.
    /// </summary>
    internal static class MarketWebPageAddress
    {
        public static async Task<string> Build(IInterestingItemsRepository interestingItemsRepository, IUserRepository userRepository,
            ICulturesRepository culturesRepository, string templateKey, string firstAppendingIndex, int marketId)
        {
            // The `is not { }` pattern both rejects a null account operator id and unwraps it into
            // accountOperatorId.
            if (!userRepository.TryGetUser(out var user) || user.GetCurrentAccountOperatorId() is not { } accountOperatorId)
            {
                return null;
            }

            var template = await interestingItemsRepository.GetInterestingItem(templateKey, accountOperatorId);
            // Replace swaps every occurrence of the placeholder. For example, template
            // "page/P?view=1" with placeholder "P", id 42 and culture "en" gives
            // "page/42?view=1&culture=en". A template without '?' gets "?culture=en" instead.
            return string.IsNullOrEmpty(template)
                ? null
                : $"{template.Replace(firstAppendingIndex, marketId.ToString())}{(template.Contains('?') ? "&" : "?")}culture={culturesRepository.CultureCode}";
        }
    }

    public partial class PrepareMarketInformationTabAction
    {
        private const string MarketInformationAddressKey = "MarketInformationUrl";

        protected override Task<string> Execute(FenvaRex.Domain.Models.Interfaces.IMarket parameter, System.Threading.CancellationToken cancellationToken = default) =>
            MarketWebPageAddress.Build(_interestingItemsRepository, _userRepository, _culturesRepository, MarketInformationAddressKey, FirstAppendingIndex, parameter.Id);
    }

    public partial class PrepareTradingCentralWidgetUrlAction
    {
        private const string TradingCentralWidgetAddressKey = "TradingCentralWidgetUrl";

        protected override Task<string> Execute(NavigationParams.Interfaces.IMarketTradingWidgetPrepareParam parameter, System.Threading.CancellationToken cancellationToken = default) =>
            MarketWebPageAddress.Build(_interestingItemsRepository, _userRepository, _culturesRepository, TradingCentralWidgetAddressKey, FirstAppendingIndex, parameter.Market.Id);
    }
}
