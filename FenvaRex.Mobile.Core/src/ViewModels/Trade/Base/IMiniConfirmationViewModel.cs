namespace FenvaRex.Mobile.Core.ViewModels.Trade.Base
{
  /// <summary>
  /// Compact confirmation that adds only the caption of its navigation button.
  /// </summary>
  public interface IMiniConfirmationViewModel : IConfirmationViewModelBase
  {
    string NavigationButtonTitle { get; }

    /// <summary>
    /// Prepares the confirmation from its params and loads what it shows.
    /// </summary>
    System.Threading.Tasks.Task PrepareAndRefresh();
  }
}
