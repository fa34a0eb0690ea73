/*
 * Reads the chasing returns settings, a JSON interesting item, and builds the page address from
 * them. GetChasingReturnsInfoIfValid turns missing, unreadable or address-less settings into null.
 * CreateUrl fills the address template with the caller's key and time zone and the current culture
 * code.
 */
using FenvaRex.Domain.Adapter.Models;
using FenvaRex.Domain.Adapter.Models.Interfaces;
using FenvaRex.Domain.Adapter.Service.Interfaces;
using FenvaRex.Domain.Constants;
using Newtonsoft.Json;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.Aggregates;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using System.Runtime.CompilerServices;
using NLog;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Domain.Adapter.Service
{
    [SingleInstanceIoCRegistration(false)]
    public class ChasingReturnsService : IChasingReturnsService
    {
        /// <summary>
        /// The presence of this placeholder marks the address as a template.
        /// </summary>
        private const string FirstAppendingIndex = "{0}";

        private readonly IUserRepository _userRepository;
        private readonly ICulturesRepository _culturesRepository;
        private readonly IInterestingItemsRepository _interestingItemsRepository;
        private static readonly Logger AnotarLogger = LogManager.GetCurrentClassLogger();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ChasingReturnsService(IUserRepository userRepository, ICulturesRepository culturesRepository,
            IInterestingItemsRepository interestingItemsRepository) {
            _userRepository = userRepository;
            _culturesRepository = culturesRepository;
            _interestingItemsRepository = interestingItemsRepository;
        }

        /// <summary>
        /// The chasing returns item holds the page's settings as JSON; null when it is missing,
        /// unreadable or has no page address.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IChasingReturnsInfo GetChasingReturnsInfoIfValid()
        {
            var item = _interestingItemsRepository.GetItem(InterestingItems.ChasingReturns);
            if (string.IsNullOrEmpty(item))
                return null;

            try
            {
                var info = JsonConvert.DeserializeObject<ChasingReturnsInfo>(item);
                // Null from the deserializer and an empty Url both count as invalid.
                return string.IsNullOrEmpty(info?.Url) ? null : info;
            }
            catch (JsonException ex)
            {
                AnotarLogger.Warn(ex, "Chasing returns settings could not be read");
                return null;
            }
        }

        /// <summary>
        /// The page address starts with the style ({0}); the time zone ({1}) and the culture ({2})
        /// follow where the address names them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string CreateUrl(string timeZone, string key)
        {
            var info = GetChasingReturnsInfoIfValid();
            // Without settings this returns null; an address without {0} is returned as it is,
            // even if it holds {1} or {2}.
            if (info == null || !info.Url.Contains(FirstAppendingIndex))
                return info?.Url;

            // For example, the template "p/{0}/{1}/{2}" with key "dark", time zone "UTC" and
            // culture "en" gives "p/dark/UTC/en". Placeholders above {2} or stray braces make
            // string.Format throw FormatException, which nothing here catches.
            return string.Format(info.Url, key, timeZone, _culturesRepository.CultureCode);
        }
    }
}
