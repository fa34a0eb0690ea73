/*
 * Tests whether a type derives from, or implements, a given open generic type. It walks a type's
 * base-class chain, and the chain of each of its interfaces, comparing generic type definitions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace SOLRIRO.Shared.Infrastructure.IoC
{
    /// <summary>
    /// Extensions class for system types.
    /// </summary>
    public static class TypeExtensions
    {
        /// <summary>
        /// Helper for walking a type hierarchy.
        /// </summary>
        private static class Traverse
        {
            /// <summary>
            /// Lazily yields first, then next(first), and so on until next returns null; a null
            /// first yields nothing.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static IEnumerable<T> Along<T>(T first, Func<T, T> next)
                where T : class
            {
                for (var t = first; t != null; t = next(t))
                {
                    yield return t;
                }
            }
        }

        /// <summary>
        /// For example, a class deriving from List&lt;int&gt; matches typeof(List&lt;&gt;) through
        /// its base chain, and a class implementing IEnumerable&lt;int&gt; matches
        /// typeof(IEnumerable&lt;&gt;) through the interface pass, where the walk stops at the
        /// interface because its BaseType is null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsAssignableToGenericType(this Type @this, Type openGeneric)
            => Traverse.Along(@this, type => type.BaseType)
                .Any(type => type.GetTypeInfo().IsGenericType && type.GetGenericTypeDefinition() == openGeneric)
               ||
               @this.GetTypeInfo().ImplementedInterfaces.Any(serviceType =>
                   Traverse.Along(serviceType, type => type.BaseType)
                       .Any(type => type.GetTypeInfo().IsGenericType &&
                                    type.GetGenericTypeDefinition() == openGeneric));
    }
}
