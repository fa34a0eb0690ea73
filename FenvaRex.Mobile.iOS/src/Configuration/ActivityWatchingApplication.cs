/*
 * Application subclass that reports each fresh touch to an injected activity indicator after
 * normal event dispatch. The indicator and a shake indicator are supplied through two explicit
 * IInjector implementations.
 */
namespace FenvaRex.Mobile.iOS.Configuration
{
    using System.Linq;

    using FenvaRex.Mobile.Core.Common.Interfaces;
    using FenvaRex.Mobile.Core.Services.Interfaces;

    using UIKit;

    public class ActivityWatchingApplication : UIApplication, IInjector<IActivityIndicator>,
                                               IInjector<IShakeIndicator>
    {
        private IActivityIndicator _activityIndicator;
        private IShakeIndicator _shakeIndicator;

        public override void SendEvent(UIEvent uievent)
        {
            // Normal dispatch runs first, so every event reaches its views whether or not it is
            // reported.
            base.SendEvent(uievent);

            if (uievent.Type == UIEventType.Touches)
            {
                // ignore moves, presses, releases and cancels.
                var touches = uievent.AllTouches.ToArray<UITouch>();
                // One touch in any other phase skips the whole event: with two fingers, one Began
                // and one Moved, nothing is reported.
                if (touches.Any(x => x.Phase != UITouchPhase.Began))
                {
                    return;
                }

                // Nothing is reported until an indicator has been injected.
                this._activityIndicator?.ShowActivity(ActivityTypes.Touches);
            }
        }

        void IInjector<IActivityIndicator>.Inject(IActivityIndicator service)
        {
            this._activityIndicator = service;
        }

        void IInjector<IShakeIndicator>.Inject(IShakeIndicator service)
        {
            this._shakeIndicator = service;
        }
    }
}
