#pragma warning disable
namespace SOLRIRO.FenvaRex.Endpoints.ChasingReturnsRefitInternalGenerated
{
    using global::System;
    using global::System.ComponentModel;
    using global::System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Declared locally so linkers that match the attribute by name keep the generated client
    /// without a dependency on a platform assembly.
    /// </summary>
    [ExcludeFromCodeCoverage]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Constructor | AttributeTargets.Delegate | AttributeTargets.Enum | AttributeTargets.Event | AttributeTargets.Field | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Struct)]
    sealed class PreserveAttribute : System.Attribute
    {
        /// <summary>
        /// Use this attribute to ensure that a class or member and all of its members are preserved.
        /// </summary>
        public bool AllMembers;

        /// <summary>
        /// Use this attribute to ensure that a class or member and all of its members are preserved in the case that the type is enumerated for its members.
        /// Adding this attribute would imply that the requester intends to make use of runtime discovery through reflection.
        /// </summary>
        public bool Conditional;
    }
}

#pragma warning restore
