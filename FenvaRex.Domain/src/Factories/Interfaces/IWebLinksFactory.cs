/*
 * Builds web links of several kinds, and exposes two bool checks on link data dictionaries.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Models.Enums;
using FenvaRex.Domain.Models.WebLinks.Interfaces;

namespace FenvaRex.Domain.Factories.Interfaces
{
    public interface IWebLinksFactory
    {
        /// <summary>
        /// Both checks take the same Dictionary&lt;string, string&gt; shape as the keyed link
        /// creators below.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        bool CanCreateAutochartist(Dictionary<string, string> linkData);

        [MethodImpl(MethodImplOptions.NoInlining)]
        bool CanCreateLinkFromLinkData(Dictionary<string, string> linkData);

        [MethodImpl(MethodImplOptions.NoInlining)]
        IWebLink CreateAutochartistLink(Dictionary<string, string> linkData, string broker36Key, string broker87Key);

        [MethodImpl(MethodImplOptions.NoInlining)]
        IWebLink CreateTradingCentralLink(Dictionary<string, string> linkData, string tradingCentralKey);

        /// <summary>
        /// statementsBaseLink and webTheme are delegates, so the link can read their current values
        /// each time it invokes them, instead of values fixed when the link is created.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        IWebLink CreateStatementsLink(string title, Func<string> statementsBaseLink, Func<WebTheme> webTheme);

        /// <summary>
        /// title and url are both plain strings, with no delegate or dictionary involved.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        IWebLink CreateSimpleLink(string title, string url);

        /// <summary>
        /// enableCryptoBaseLink is also a delegate, so it can be read afresh each time.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        IWebLink CreateEnableCryptoLink(string title, Func<string> enableCryptoBaseLink);
    }
}
