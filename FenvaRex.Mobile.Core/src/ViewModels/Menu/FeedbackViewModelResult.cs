using FenvaRex.Mobile.Core.ViewModels.Menu.Interfaces;

namespace FenvaRex.Mobile.Core.ViewModels.Menu;


/// <summary>
/// Carries the feedback screen's outcome back to the caller through OnResult.
/// </summary>
public class FeedbackViewModelResult : IFeedbackViewModelResult
{
    public FeedbackViewModelResult(bool result) => Result = result;

    public bool Result { get; set; }
}
