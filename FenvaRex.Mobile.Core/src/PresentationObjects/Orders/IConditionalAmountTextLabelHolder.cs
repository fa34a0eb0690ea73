namespace FenvaRex.Mobile.Core.PresentationObjects.Orders
{
    /// <summary>
    /// An amount input whose label text depends on the order's state.
    /// </summary>
    public interface IConditionalAmountTextLabelHolder
    {
    }
}
