using System;
using System.Diagnostics.CodeAnalysis;

namespace FenvaRex.Mobile.Droid.Annotations
{
    /// <summary>
    /// Indicates that the marked method is used to notify that a property value of the containing type has changed.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    [SuppressMessage("ReSharper", "UnusedType.Global")]
    public sealed class NotifyPropertyChangedInvocatorAttribute : Attribute
    {
        public NotifyPropertyChangedInvocatorAttribute() { }

        /// <summary>
        /// The name identifies the property-name parameter of the marked method.
        /// </summary>
        public NotifyPropertyChangedInvocatorAttribute([NotNull] string parameterName)
        {
            ParameterName = parameterName;
        }

        /// <summary>
        /// Null when the parameterless constructor was used.
        /// </summary>
        [CanBeNull]
        public string ParameterName { get; }
    }
}
