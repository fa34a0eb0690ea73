namespace FenvaRex.Mobile.Core.ViewModels.Interfaces
{
    /// <summary>
    /// What the order, edit-order, order-details and transaction confirmation screens have in common;
    /// no caller reads a member through it.
    /// </summary>
    public interface IBasicOrderViewModel
    {
    }
}
