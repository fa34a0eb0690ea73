/*
 * Exposes two developer flags as nullable booleans kept in the general key/value storage under
 * fixed keys. A key that has never been written reads back as null.
 */
using System.Runtime.CompilerServices;
using SOLRIRO.Shared.Abstractions.Storage;
using FenvaRex.Mobile.Core.Enums.Theme;

namespace SOLRIRO.Shared.Infrastructure.Storage
{
    public class ConfigStorage : IConfigStorage
    {
        private readonly IStorage _storage;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ConfigStorage(IStorage storage) => _storage = storage;

        /// <summary>
        /// Write-only, so this class offers no read of the PPE flag.
        /// </summary>
        public bool? PpeApiIsEnabled { [MethodImpl(MethodImplOptions.NoInlining)] set => _storage.AddOrUpdateValue("__ppe_api_is_enabled", value); }

        public bool? OnlyMockedDataEnabled { get => _storage.GetValueOrDefault<bool?>("__only_mocked_data_enabled"); [MethodImpl(MethodImplOptions.NoInlining)] set => _storage.AddOrUpdateValue("__only_mocked_data_enabled", value); }
    }
}
