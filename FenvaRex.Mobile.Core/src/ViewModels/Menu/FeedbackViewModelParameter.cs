namespace FenvaRex.Mobile.Core.ViewModels.Menu;

using System;
using FenvaRex.Mobile.Core.Services.Navigation;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.ViewModels.Menu.Interfaces;

/// <summary>
/// Parameter for the feedback screen; OnResult receives the screen's outcome when it closes.
/// </summary>
public class FeedbackViewModelParameter : IFeedbackViewModelParameter
{
    public Func<IFeedbackViewModelResult, Task> OnResult { get; set; }
}
