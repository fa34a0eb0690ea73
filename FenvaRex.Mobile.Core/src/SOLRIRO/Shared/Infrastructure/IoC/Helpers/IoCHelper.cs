/*
 * Injects dependencies into an existing object in two passes. The first pass handles members
 * marked with the field/property injector attribute, and the second handles members marked with
 * the constructor injector attribute. Each pass collects the marked members by reflection and
 * hands them, together with the object and the resolver, to a public static method on Injectors
 * that it looks up by name.
 */
using DryIoc;
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Injectors = SOLRIRO.Shared.Infrastructure.IoC.Utilities.Injectors;
using FenvaRex.Mobile.Libs.Miscellaneous.Attributes;

namespace SOLRIRO.Shared.Infrastructure.IoC.Helpers
{
    [ModularMonolithMigrationWorkaroundAttribute("This dependency will be moved to dedicated IoC project soon.")]
    public static class IoCHelper
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void InjectDependencies(object instance, IResolver resolver)
        {
            // Field and property members are handed over before constructor-marked members; the
            // order of these two calls fixes that sequence.
            InjectDependenciesInternal(instance, resolver, typeof(FieldPropertyInjectorAttribute), nameof(Injectors.IoCConstructor));
            InjectDependenciesInternal(instance, resolver, typeof(ConstructorInjectorAttribute), nameof(Injectors.Constructor));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void InjectDependenciesInternal(object instance, IResolver resolver, Type injectorType, string injectMethodName)
        {
#pragma warning disable CA1062
            // The instance must not be null. These flags return every member declared on the type
            // plus public and protected inherited ones, but not private members of base classes.
            var members = instance.GetType()
                .GetMembers(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .Where(m => m.IsDefined(injectorType, true))
                .ToArray();
#pragma warning restore CA1062

            var injector = typeof(Injectors).GetMethod(injectMethodName, BindingFlags.Public | BindingFlags.Static);

            // If Injectors has no public static method by that name, the call is skipped without
            // error.
            injector?.Invoke(null, new object[] { instance, resolver, members });
        }
    }
}
