using System;

namespace SOLRIRO.Shared.Infrastructure.IoC.Helpers
{
    /// <summary>
    /// Marks a field or property that IoCHelper.InjectDependencies fills from the container.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, Inherited = true)]
    public sealed class FieldPropertyInjectorAttribute : Attribute
    {
    }

    /// <summary>
    /// Marks a method that IoCHelper.InjectDependencies calls with its parameters resolved from the
    /// container.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, Inherited = true)]
    public sealed class ConstructorInjectorAttribute : Attribute
    {
    }
}
