using System;
using System.Diagnostics.CodeAnalysis;

namespace FenvaRex.Mobile.Droid.Annotations
{
    /// <summary>
    /// Indicates that the value of the marked element could be <c>null</c> sometimes,
    /// so checking for <c>null</c> is required before its usage.
    /// </summary>
    /// <example>
    /// <code>
    /// [CanBeNull] private object Test() { return null; }
    /// void UseTest() { if (Test() == null) {...} }
    /// </code>
    /// </example>
    [AttributeUsage(
        AttributeTargets.Class | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field |
        AttributeTargets.Event | AttributeTargets.Interface | AttributeTargets.Parameter | AttributeTargets.Delegate |
        AttributeTargets.GenericParameter)]
    [SuppressMessage("ReSharper", "IdentifierTypo")]
    [SuppressMessage("ReSharper", "UnusedType.Global")]
    public sealed class CanBeNullAttribute : Attribute { }

    /// <summary>
    /// Indicates that the value of the marked element could never be <c>null</c>.
    /// </summary>
    /// <example>
    /// <code>
    /// [NotNull] private object Foo() {
    ///   return null; // Warning: Possible 'null' assignment
    /// }
    /// </code>
    /// </example>
    [AttributeUsage(
        AttributeTargets.Class | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field |
        AttributeTargets.Event | AttributeTargets.Interface | AttributeTargets.Parameter | AttributeTargets.Delegate |
        AttributeTargets.GenericParameter)]
    [SuppressMessage("ReSharper", "IdentifierTypo")]
    [SuppressMessage("ReSharper", "UnusedType.Global")]
    public sealed class NotNullAttribute : Attribute { }

    /// <summary>
    /// Indicates that the items of the marked collection, task or lazy value could never be <c>null</c>.
    /// </summary>
    [AttributeUsage(
        AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field |
        AttributeTargets.Parameter | AttributeTargets.Delegate)]
    [SuppressMessage("ReSharper", "UnusedType.Global")]
    public sealed class ItemNotNullAttribute : Attribute { }

    /// <summary>
    /// Indicates that the items of the marked collection, task or lazy value could be <c>null</c> sometimes.
    /// </summary>
    [AttributeUsage(
        AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field |
        AttributeTargets.Parameter | AttributeTargets.Delegate)]
    [SuppressMessage("ReSharper", "UnusedType.Global")]
    public sealed class ItemCanBeNullAttribute : Attribute { }
}
