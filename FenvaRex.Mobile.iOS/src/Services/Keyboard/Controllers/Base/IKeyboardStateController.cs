/*
 * Contract to start and stop observing changes in keyboard state.
 */
namespace FenvaRex.Mobile.iOS.Services.Keyboard.Controllers.Base
{
    public interface IKeyboardStateController
    {
        void StopObservingKeyboardStateChanged();

        void StartObservingKeyboardStateChanged();
    }
}
