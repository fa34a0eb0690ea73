using System;

namespace FenvaRex.Mobile.Core.EventArguments;

/// <summary>
/// Carries the name of the option that changed and whether the change is to be validated.
/// </summary>
public class OptionChangedEventArgs(string optionName, bool shouldValidate = false) : EventArgs
{
    public string OptionName { get; } = optionName;

    public bool ShouldValidate { get; } = shouldValidate;
}
