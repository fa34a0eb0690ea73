/*
 * Resolves a key to a stored link and turns it into a URL, in one of two ways. ExtractLinkFromKvp
 * is shared by both public methods. It reads the link from the interesting-items repository, gives
 * an empty string when the value is blank, and otherwise adds the UTM medium query values.
 * BuildWithUserInformation uses the link as a composite format string, filled with the session id,
 * the trading account code and the escaped user name. BuildRegularLink instead returns the link
 * only when it parses as a URI.
 */
using FenvaRex.Mobile.Core.Builders.Interfaces;
using FenvaRex.Domain.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.Shared.Abstractions.Builders;
using SOLRIRO.Shared.Abstractions.Constants;
using SOLRIRO.Shared.Abstractions.Extensions;

namespace FenvaRex.Mobile.Core.Builders;

/// <summary>
/// 
/// MyInformationBuilder
/// 
/// URL Builder.
/// </summary>
public class KvpUrlBuilder : IKvpUrlBuilder
{
    private readonly IUserRepository _userRepository;
    private readonly IInterestingItemsRepository _interestingItemsRepository;
    private readonly ICredentialsHolder _credentialsHolder;

    public KvpUrlBuilder(IUserRepository userRepository,
        IInterestingItemsRepository interestingItemsRepository,
        ICredentialsHolder credentialsHolder)
    {
        _userRepository = userRepository;
        _interestingItemsRepository = interestingItemsRepository;
        _credentialsHolder = credentialsHolder;
    }

    /// <summary>
    /// Build full url string
    /// </summary>
    /// <param name="interestingItemsKey">Key string for kvp url and link</param>
    /// <returns>Empty string on errors.</returns>
    public string BuildWithUserInformation(string interestingItemsKey)
    {
        // This runs before the try, so a failure while reading the repository reaches the caller
        // instead of giving an empty string. A blank link passes through string.Format unchanged
        // as an empty string.
        var kvpLink = ExtractLinkFromKvp(interestingItemsKey);

        try
        {
            var user = _userRepository.GetUser();
            // Arguments fill {0} session id, {1} trading account code and {2} user name. The logon
            // name is preferred, then Username, then empty. A null user or a bad placeholder index
            // is caught below.
            return string.Format(kvpLink, _credentialsHolder.CurrentSessionId, _userRepository.CurrentTradingAccountCode,
                Uri.EscapeDataString(user.CurrentLogonUserName ?? user.Username ?? string.Empty));
        }
        catch (Exception ex)
        {
            var message = ex.Message + $" Key: {interestingItemsKey}";
            AnotarLogger.ErrorException("Method: 'String BuildWithUserInformation(String)'. Line: ~42. " + message, ex);
            return string.Empty;
        }
    }

    public string BuildRegularLink(string interestingItemsKey)
    {
        var link = ExtractLinkFromKvp(interestingItemsKey);
        // RelativeOrAbsolute accepts both relative paths and full URLs.
        return !string.IsNullOrWhiteSpace(link) && Uri.IsWellFormedUriString(link, UriKind.RelativeOrAbsolute) ? link : string.Empty;
    }

    private string ExtractLinkFromKvp(string interestingItemsKey)
    {
        string link = _interestingItemsRepository.GetItem(interestingItemsKey);
        if (string.IsNullOrWhiteSpace(link))
        {
            return string.Empty;
        }

        // Add UTM Medium query params (if any)
        link = link.AddQueryValues([AppUrlQueryConstants.UtmMedium]);

        return link;
    }

    private static readonly NLog.Logger AnotarLogger = NLog.LogManager.GetLogger("FenvaRex.Mobile.Core.Builders.KvpUrlBuilder");
}
