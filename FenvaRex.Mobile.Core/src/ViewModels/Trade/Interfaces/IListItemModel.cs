namespace FenvaRex.Mobile.Core.ViewModels.Trade.Interfaces
{
    /// <summary>
    /// One labelled row of a screen's list (an order's summary row, say).
    /// </summary>
    public interface IListItemModel
    {
        string Title { get; }

        string Value { get; set; }
    }
}
