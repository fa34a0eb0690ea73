using FenvaRex.Mobile.Core.Services.Navigation;

namespace FenvaRex.Mobile.Core.ViewModels.Menu.Interfaces;

/// <summary>
/// The feedback screen's parameter: its result goes back through OnResult.
/// </summary>
public interface IFeedbackViewModelParameter : IResultParameter<IFeedbackViewModelResult>
{
}
