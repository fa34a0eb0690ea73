/*
 * Lets a container load an IModule, either from an instance or by building one. The generic form
 * calls the instance form. Nothing tracks loaded modules, so loading the same module twice runs
 * its Load twice.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using DryIoc;
using SOLRIRO.FenvaRex.Common;

namespace SOLRIRO.Shared.Infrastructure.IoC
{
    public static class ContainerExtensions
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RegisterModule<TModule>(this IContainer container)
            where TModule : SOLRIRO.Shared.Infrastructure.IoC.IModule, new()
        {
            // The new() constraint makes the module's parameterless constructor the only way the
            // generic form can create it.
            var module = new TModule();

            container.RegisterModule(module);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RegisterModule(this IContainer container, IModule module)
        {
            module.Load(container);
        }
    }
}
