/*
 * Hands out an identifier kept in secure storage, creating a new GUID and storing it when none is
 * found.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using SOLRIRO.Shared.Abstractions.Storage;
using SOLRIRO.Shared.Abstractions.Storage.Secure;

namespace SOLRIRO.Shared.Infrastructure.Storage
{
    public class UserGuidStorage : IUserGuidStorage
    {
        private readonly ISecureStorage _secureStorage;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public UserGuidStorage(ISecureStorage secureStorage)
        {
            _secureStorage = secureStorage;
        }

        /// <summary>
        /// The GUID kept for this install; the first call creates and stores it.
        /// </summary>
        public async Task<string> GetUserGuid()
        {
            // The read swallows storage errors and returns blank, in which case a fresh GUID is
            // generated and written.
            var userGuid = await _secureStorage.GetPlainValueAsync(Keys.UserGuid);
            if (string.IsNullOrEmpty(userGuid))
            {
                userGuid = System.Guid.NewGuid().ToString();
                await _secureStorage.AddOrUpdateValueAsync(Keys.UserGuid, userGuid);
            }

            return userGuid;
        }

        private static class Keys
        {
            public const string UserGuid = "UserGuid";
        }
    }
}
