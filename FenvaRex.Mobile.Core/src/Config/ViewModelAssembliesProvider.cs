/*
 * Exposes a one-element array holding the assembly that contains this class. The static
 * constructor copies the field's reference into the property, so both share one array and changing
 * an element through Assemblies changes the field too.
 */
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Libs.Miscellaneous.Attributes;

namespace FenvaRex.Mobile.Core.Config
{
    [ExcludeFromCodeCoverage]
    [ModularMonolithMigrationWorkaround("We should prepare better solution to gain all of modules assemblies.")]
    public static class ViewModelAssembliesProvider
    {
        private static readonly Assembly[] assemblies = { typeof(ViewModelAssembliesProvider).Assembly };

        [MethodImpl(MethodImplOptions.NoInlining)]
        static ViewModelAssembliesProvider()
        {
            Assemblies = assemblies;
        }

        public static Assembly[] Assemblies { [MethodImpl(MethodImplOptions.NoInlining)] get; }
    }
}
