using System;

namespace FenvaRex.Mobile.Core.EventArguments;

/// <summary>
/// Carries the name of the option that changed.
/// </summary>
public class OptionChangedEventArgs(string optionName) : EventArgs
{
    public string OptionName { get; } = optionName;
}
