/*
 * Result returned by the feedback screen, held as a single boolean flag.
 */
namespace FenvaRex.Mobile.Core.ViewModels.Menu.Interfaces;

public interface IFeedbackViewModelResult
{
    bool Result { get; set; }
}
