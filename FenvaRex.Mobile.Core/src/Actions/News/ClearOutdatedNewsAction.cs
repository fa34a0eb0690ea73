/*
 * Drops read-news entries more than a month old from the current user's set in the persisted
 * settings map, which is keyed by username. When there is no user, or no entry for that username,
 * nothing is changed.
 */
using System.Threading;
using System.Threading.Tasks;
using System;
using System.Collections.Generic;
using System.Linq;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.News.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.News
{
    public class ClearOutdatedNewsAction
        : GuardedAction,
          IClearOutdatedNewsAction
    {
        private readonly IUserRepository _userRepository;

        public ClearOutdatedNewsAction(
            IUserRepository userRepository)
        {
            _userRepository = userRepository;
        }

        /// <summary>
        /// Forgets the logged-in user's read news older than a month.
        /// </summary>
        protected override Task Execute(CancellationToken cancellationToken = default)
        {
            var username = _userRepository.GetUser()?.Username;
            if (username != null && Storage.Settings.ReadNews.TryGetValue(username, out var readNews))
                ClearOutdatedNews(readNews, username);
            return Task.CompletedTask;
        }

        /// <summary>
        /// Recomputed on every access, so each comparison in the Where uses a fresh UTC time.
        /// AddMonths clamps the day when the earlier month is shorter.
        /// </summary>
        private DateTime MonthAgo => DateTime.UtcNow.AddMonths(-1);

        private void ClearOutdatedNews(
            HashSet<(int, DateTime)> readNews,
            string username)
        {
            // ToList takes a snapshot of the matching entries first. Removing from the HashSet
            // while Where is still enumerating it would throw InvalidOperationException.
            var outdated = readNews.Where(x => x.Item2 < MonthAgo).ToList();

            // That nuance with two enumerations is here intentionally!
            outdated.ForEach(x => readNews.Remove(x));

            // The whole map is written back through the ReadNews setter, rather than only changing
            // the set obtained from it, so Settings receives the change.
            var allReadNews = Storage.Settings.ReadNews;
            allReadNews[username] = readNews;
            Storage.Settings.ReadNews = allReadNews;
        }
    }
}
