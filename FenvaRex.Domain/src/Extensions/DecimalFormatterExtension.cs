/*
 * A static class that keeps an IDecimalFormatterService in static members, a private field and a
 * private read-only property. It also exposes static SetImplementation and ClearImplementation
 * methods, which callers reach without creating an instance.
 */
namespace FenvaRex.Domain.Extensions
{
    using FenvaRex.Domain.Services.Interfaces;
    using NLog;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;

    public static class DecimalFormatterExtension
    {
        private static IDecimalFormatterService _instance;

        private static IDecimalFormatterService Instance 
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetImplementation(IDecimalFormatterService instance)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ClearImplementation()
        {
        }
    }
}
