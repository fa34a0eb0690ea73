/*
 * Declares a marker attribute with no methods, applied to the generated Refit client class and the
 * static class around it.
 */
namespace SOLRIRO.FenvaRex.Endpoints.PreferencesRefitInternalGenerated
{
    #pragma warning disable

    /// <summary>
    /// Instructs the Mono IL linker to preserve specific types it may have deemed unused.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
    [global::System.AttributeUsage(global::System.AttributeTargets.Class 
        | global::System.AttributeTargets.Constructor
        | global::System.AttributeTargets.Delegate
        | global::System.AttributeTargets.Enum
        | global::System.AttributeTargets.Event
        | global::System.AttributeTargets.Field
        | global::System.AttributeTargets.Interface
        | global::System.AttributeTargets.Method
        | global::System.AttributeTargets.Property
        | global::System.AttributeTargets.Struct)]
    internal sealed class PreserveAttribute : global::System.Attribute
    {
        /// <summary>
        /// Public fields can be set as named arguments, as in [Preserve(AllMembers = true)]; the
        /// generated classes set neither, so both stay false.
        /// </summary>
        public bool AllMembers;
        /// <summary>
        /// Defaults to false like AllMembers; no shown usage sets it.
        /// </summary>
        public bool Conditional;
    }
    #pragma warning restore
}
