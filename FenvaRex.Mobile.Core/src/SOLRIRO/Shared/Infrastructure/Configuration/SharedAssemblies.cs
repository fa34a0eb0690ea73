/*
 * Holds handles to two assemblies: the one this class is compiled into, and the one that holds the
 * abstractions' SharedAssemblies class.
 */
using System.Reflection;
using System.Runtime.CompilerServices;

namespace SOLRIRO.Shared.Infrastructure.Configuration
{
    public static class SharedAssemblies
    {
        public static readonly Assembly Infrastructure = typeof(SharedAssemblies).Assembly;
        public static readonly Assembly Abstractions = typeof(SOLRIRO.Shared.Abstractions.SharedAssemblies).Assembly;
    }
}
