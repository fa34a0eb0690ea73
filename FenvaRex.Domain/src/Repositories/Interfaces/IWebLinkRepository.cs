/*
 * Supplies the links the app opens. It returns lists of links for the named research services,
 * each keyed by the strings passed in, and single titled links for statements, help, live chat,
 * crypto enablement, read-more and start-investing.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Models.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.WebLinks.Interfaces;

namespace FenvaRex.Domain.Repositories.Interfaces
{
    public interface IWebLinkRepository
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        IReadOnlyList<IWebLink> GetAutochartistLinks(string broker36Key, string broker87Key);

        [MethodImpl(MethodImplOptions.NoInlining)]
        IReadOnlyList<IWebLink> GetTradingCentralLinks(string tradingCentralKey);

        /// <summary>
        /// This follows the Try pattern: false means no statements link, with link in its default
        /// state. The theme arrives as a Func, so the implementation chooses when to read it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        bool TryGetStatementsLink(string title, Func<WebTheme> webTheme, out IWebLink link);

        [MethodImpl(MethodImplOptions.NoInlining)]
        IWebLink GetHelpAndSupportLink(string title);

        [MethodImpl(MethodImplOptions.NoInlining)]
        IWebLink GetLiveChatLink(string title);

        [MethodImpl(MethodImplOptions.NoInlining)]
        IWebLink GetEnableCryptoLink(string title);

        [MethodImpl(MethodImplOptions.NoInlining)]
        IWebLink GetReadMoreLink(string title);

        /// <summary>
        /// This is the only link that is also given the user.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        IWebLink GetStartInvestingLink(string title, IUser user);
    }
}
