/*
 * Adds the shared infrastructure to a container; at present this only means loading the storage
 * module's registrations.
 */
using DryIoc;
using System.Runtime.CompilerServices;
using SOLRIRO.Shared.Infrastructure.Configuration.Modules;
using SOLRIRO.Shared.Infrastructure.IoC;

namespace SOLRIRO.Shared.Infrastructure.Configuration
{
    public static class SharedStartup
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AddShared(this IContainer container)
        {
            container.RegisterModule<StorageModule>();
        }
    }
}
