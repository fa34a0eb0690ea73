using System;
using SOLRIRO.FenvaRex.Common.Exceptions;
namespace FenvaRex.Mobile.Core.ExceptionHandlers.Attributes;

/// <summary>
/// Allows to associate concrete exception handler with particular type(s) to handle.
/// </summary>
/// <param name="priorityLevel">Priority level of handler.</param>
/// <param name="typesToHandleOn">Types that will be handled by this handler.</param>
[AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface)]
public class ExceptionHandlerForAttribute(int priorityLevel, params Type[] typesToHandleOn) : Attribute
{
    /// <summary>
    /// Initializes a new instance of the <see cref="ExceptionHandlerForAttribute"/> class.
    /// </summary>
    public ExceptionHandlerForAttribute(params Type[] typesToHandleOn)
        : this(2, typesToHandleOn)
    {
        // Only this overload rejects a null type list; the primary constructor stores null as
        // given. Handlers declared without a priority get level 2.
        TypesToHandleOn = typesToHandleOn ??
            throw CiException<ArgumentNullException>.WithParameterName(nameof(typesToHandleOn));
    }

    /// <summary>
    /// Priority level of handler. Handler with higher priority will be invoked first.
    /// </summary>
    public int PriorityLevel { get; } = priorityLevel;

    /// <summary>
    /// Types that will be handled by this handler.
    /// </summary>
    public Type[] TypesToHandleOn { get; } = typesToHandleOn;
}
