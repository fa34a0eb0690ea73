using System;
using System.Diagnostics.CodeAnalysis;

namespace FenvaRex.Mobile.Droid.Annotations
{
    /// <summary>
    /// Indicates the type member or a parameter of a type should be localized
    /// </summary>
    /// <example>
    /// <code>
    /// {LocalizationRequiredAttribute(true)}
    /// public class Foo {
    ///   private string str = "my string"; // Warning: Localizable string
    /// }
    /// </code>
    /// </example>
    [AttributeUsage(AttributeTargets.All)]
    [SuppressMessage("ReSharper", "IdentifierTypo")]
    public sealed class LocalizationRequiredAttribute : Attribute
    {
        /// <summary>
        /// With no argument, the element is marked as requiring localization.
        /// </summary>
        public LocalizationRequiredAttribute()
            : this(true)
        { }

        /// <param name="required">
        /// Indicates whether the marked element should be localized
        /// </param>
        public LocalizationRequiredAttribute(bool required)
        {
            Required = required;
        }

        /// <summary>
        /// False marks an element that explicitly needs no localization.
        /// </summary>
        public bool Required { get; }
    }
}
