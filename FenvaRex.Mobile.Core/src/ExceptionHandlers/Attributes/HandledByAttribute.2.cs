namespace FenvaRex.Mobile.Core.ExceptionHandlers.Attributes;

/// <summary>
/// Allows to associate concrete exception already handled type.
/// </summary>
/// <param name="source">Type of source that handled the exception.</param>
[AttributeUsage(AttributeTargets.Class | AttributeTargets.Method)]
public class HandledByAttribute(Type source) : Attribute
{
    /// <summary>
    /// Type of source that handled the exception.
    /// </summary>
    public Type Source { get; } = source;
}
