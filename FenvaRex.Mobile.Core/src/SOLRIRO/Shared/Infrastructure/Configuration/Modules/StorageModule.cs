/*
 * Registers the five storage services with the container, each under its interface and resolved to
 * its implementation. ConfigStorage and ThemeStorage take an IStorage, and UserGuidStorage takes
 * an ISecureStorage, so the container fills those constructor parameters from the registrations
 * made here. No reuse is given, so the container's default applies.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using DryIoc;
using SOLRIRO.Shared.Abstractions.Storage;
using SOLRIRO.Shared.Abstractions.Storage.Secure;
using SOLRIRO.Shared.Infrastructure.IoC;
using SOLRIRO.Shared.Infrastructure.Storage;
using SOLRIRO.Shared.Infrastructure.Storage.Secure;

namespace SOLRIRO.Shared.Infrastructure.Configuration.Modules
{
    [ExcludeFromCodeCoverage]
    internal class StorageModule : IModule
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Load(IContainer container)
        {
            // Storage
            container.Register<IStorage, Storage.Storage>();
            container.Register<IConfigStorage, ConfigStorage>();
            container.Register<IThemeStorage, ThemeStorage>();
            container.Register<ISecureStorage, SecureStorage>();
            container.Register<IUserGuidStorage, UserGuidStorage>();
        }
    }
}
