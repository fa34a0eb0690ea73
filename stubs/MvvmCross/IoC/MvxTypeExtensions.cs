using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace MvvmCross.IoC
{
    /// <summary>Stand-in for MvvmCross's type-scanning helpers.</summary>
    public static class MvxTypeExtensions
    {
        /// <summary>The assembly's concrete classes with a public constructor.</summary>
        public static IEnumerable<Type> CreatableTypes(this Assembly assembly) =>
            assembly.DefinedTypes
                .Where(t => t.IsClass && !t.IsAbstract && t.DeclaredConstructors.Any(c => c.IsPublic && !c.IsStatic))
                .Select(t => t.AsType());

        /// <summary>The types assignable to <paramref name="baseType"/> (classes or interfaces).</summary>
        public static IEnumerable<Type> Inherits(this IEnumerable<Type> types, Type baseType) =>
            types.Where(baseType.IsAssignableFrom);
    }
}
