/*
 * Aborts any running spotlight through the Android spotlight interactor when the user logs out.
 */
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Messenger.Messages.Logout;
using FenvaRex.Mobile.Core.Messenger.Observers.Base;
using FenvaRex.Mobile.Droid.Spotlight;

namespace FenvaRex.Mobile.Droid.Messenger.Observers.Shell;

public class UserLoggedOutSpotlightObserver : MessageObserver<UserLoggedOutMessage>
{
    private readonly IDroidSpotlightInteractor _spotlightInteractor;

    public UserLoggedOutSpotlightObserver(IDroidSpotlightInteractor spotlightInteractor) : base(false)
    {
        _spotlightInteractor = spotlightInteractor;
    }

    protected override Task OnMessageArrived(UserLoggedOutMessage messageToHandle)
    {
        // Because of the null-conditional call, a null interactor makes this a no-op, so the
        // observer can be built without one.
        _spotlightInteractor?.AbortSpotlight();

        return Task.CompletedTask;
    }
}
