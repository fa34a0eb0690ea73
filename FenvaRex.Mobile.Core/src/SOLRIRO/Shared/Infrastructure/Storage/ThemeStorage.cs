/*
 * Keeps theme choices in the general key/value storage under fixed keys. UpDownTheme is written
 * through a setter-only property and read through GetUpDownTheme.
 */
using FenvaRex.Mobile.Core.Enums.Theme;
using System.Runtime.CompilerServices;
using SOLRIRO.Shared.Abstractions.Storage;

namespace SOLRIRO.Shared.Infrastructure.Storage
{
    public class ThemeStorage : IThemeStorage
    {
        private readonly IStorage _storage;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ThemeStorage(IStorage storage) => _storage = storage;

        public UpDownTheme UpDownTheme { [MethodImpl(MethodImplOptions.NoInlining)] set => _storage.AddOrUpdateValue("__up_down_theme", value); }

        /// <summary>
        /// An unset key yields the enum's default value.
        /// </summary>
        public UpDownTheme GetUpDownTheme() => _storage.GetValueOrDefault<UpDownTheme>("__up_down_theme");

        /// <summary>
        /// An unset key yields null.
        /// </summary>
        public Theme? Theme { get => _storage.GetValueOrDefault<Theme?>("__app_theme"); [MethodImpl(MethodImplOptions.NoInlining)] set => _storage.AddOrUpdateValue("__app_theme", value); }
    }
}
