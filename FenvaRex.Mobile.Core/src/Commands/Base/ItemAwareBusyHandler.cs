namespace FenvaRex.Mobile.Core.Commands.Base
{
    /// <summary>
    /// Busy handling of a command that shows its busy state on the item it runs for.
    /// </summary>
    public class ItemAwareBusyHandler<TItem>
    {
    }
}
