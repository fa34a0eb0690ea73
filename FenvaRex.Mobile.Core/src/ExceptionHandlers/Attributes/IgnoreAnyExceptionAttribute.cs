namespace FenvaRex.Mobile.Core.ExceptionHandlers.Attributes;

/// <summary>
/// Marks an action whose exceptions are ignored rather than reported.
/// </summary>
[AttributeUsage(AttributeTargets.Class)]
public class IgnoreAnyExceptionAttribute : Attribute
{
}
