/*
 * Declares an internal attribute with the AllMembers and Conditional fields that linkers match by
 * the name PreserveAttribute, so code marked with it is kept when trimming.
 */
namespace SOLRIRO.FenvaRex.Endpoints.TradesAndOrdersRefitInternalGenerated
{
    using global::System.ComponentModel;
    /// <summary>
    /// ExcludeFromCodeCoverage keeps the type out of coverage reports, and EditorBrowsable Never
    /// hides it from IntelliSense.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    [global::System.AttributeUsage(global::System.AttributeTargets.Class | global::System.AttributeTargets.Struct | global::System.AttributeTargets.Enum | global::System.AttributeTargets.Constructor | global::System.AttributeTargets.Method | global::System.AttributeTargets.Property | global::System.AttributeTargets.Field | global::System.AttributeTargets.Event | global::System.AttributeTargets.Interface | global::System.AttributeTargets.Delegate)]
    [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
    internal sealed class PreserveAttribute : global::System.Attribute
    {
        public bool AllMembers;
        public bool Conditional;
    }
}
