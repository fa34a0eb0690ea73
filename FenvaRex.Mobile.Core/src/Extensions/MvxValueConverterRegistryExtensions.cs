/*
 * Declares a public ResolveDependencies extension on IMvxValueConverterRegistry that takes a
 * DryIoc container. It also declares a private overload for the concrete
 * MvxValueConverterRegistry, and InjectInjectables overloads for a converter sequence and for a
 * single converter. All bodies are empty, so no call path runs between them.
 */
namespace FenvaRex.Mobile.Core.Extensions
{
    using DryIoc;
    using MvvmCross.Converters;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    public static class MvxValueConverterRegistryExtensions
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ResolveDependencies(this IMvxValueConverterRegistry registry, IContainer container)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ResolveDependencies(this MvxValueConverterRegistry registry, IContainer container)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void InjectInjectables(this IEnumerable<IMvxValueConverter> converters, IContainer container)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void InjectInjectables(this IMvxValueConverter converter, IContainer container)
        {
        }
    }
}
