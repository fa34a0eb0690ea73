namespace FenvaRex.Mobile.Core.ViewModels.Interfaces
{
    /// <summary>
    /// A screen that can show an add-funds button (InitializeAddFundsButtonCommandBuilder's data context).
    /// </summary>
    public interface IAddFundsViewModel
    {
    }
}
