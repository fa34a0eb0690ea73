namespace SOLRIRO.FenvaRex.Endpoints.NewsRefitInternalGenerated
{
    using System;

    /// <summary>
    /// Marker attribute that linkers recognise by name, so generated members survive trimming; it
    /// declares no behaviour of its own.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
    [AttributeUsage (
        AttributeTargets.Class |
        AttributeTargets.Constructor |
        AttributeTargets.Delegate |
        AttributeTargets.Enum |
        AttributeTargets.Event |
        AttributeTargets.Field |
        AttributeTargets.Interface |
        AttributeTargets.Method |
        AttributeTargets.Property |
        AttributeTargets.Struct)]
    sealed class PreserveAttribute : Attribute
    {
        /// <summary>Mark whole type. Recursively mark fields and methods of type.</summary>
        public bool AllMembers;

        /// <summary>Mark this and that which depends on this.</summary>
        public bool Conditional;
    }
}
