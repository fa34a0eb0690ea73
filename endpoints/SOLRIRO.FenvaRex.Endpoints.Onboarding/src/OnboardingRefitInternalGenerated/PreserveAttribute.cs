/*
 * Defines a marker attribute with no behaviour that the linker recognises by name and uses to keep
 * the marked code when it trims; the Refit client class in this assembly carries it.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace SOLRIRO.FenvaRex.Endpoints.OnboardingRefitInternalGenerated
{
    /// <summary>
    /// Indicates code that should be preserved when the linker is used.
    /// </summary>
    [AttributeUsage (
        AttributeTargets.Class | AttributeTargets.Constructor |
        AttributeTargets.Enum |
        AttributeTargets.Event | AttributeTargets.Field |
        AttributeTargets.Interface | AttributeTargets.Method |
        AttributeTargets.Property |
        AttributeTargets.Delegate | AttributeTargets.Struct)]
    [ExcludeFromCodeCoverage]
    [EditorBrowsable (EditorBrowsableState.Never)]
    internal sealed class PreserveAttribute : Attribute 
    {
        /// <summary>
        /// Plain public fields, so they can be set as named attribute arguments, and they stay
        /// false when unset.
        /// </summary>
        public bool AllMembers;
        public bool Conditional;
    }
}
