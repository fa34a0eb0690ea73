namespace FenvaRex.Mobile.Core.EventArguments;

/// <summary>
/// What changed on a ticket's options.
/// </summary>
public enum OptionChangedEventType
{
    Other,

    Quantity,

    Price
}
