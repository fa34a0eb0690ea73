/*
 * Pan gesture recognizer tied to one axis: while the touch moves, it cancels itself as soon as the
 * pan runs more along the other axis.
 */
namespace FenvaRex.Mobile.iOS.GestureRecognizers
{
    using System;

    using FenvaRex.Mobile.iOS.Enums;

    using Foundation;

    using UIKit;

    public class PanDirectionGestureRecognizer : UIPanGestureRecognizer
    {
        private readonly PanDirection _direction;

        public PanDirectionGestureRecognizer(PanDirection direction)
        {
            this._direction = direction;
        }

        public override void TouchesMoved(NSSet touches, UIEvent evt)
        {
            base.TouchesMoved(touches, evt);

            // Once the base recognizer has failed, the state is left alone.
            if (this.State == UIGestureRecognizerState.Failed)
            {
                return;
            }

            var velocity = VelocityInView(View);
            bool vertical = this._direction == PanDirection.Vertical;

            // For a vertical pan with velocity X 120 and Y 40, 40 is below 120 and the gesture is
            // cancelled; equal speeds on both axes are not cancelled.
            if ((vertical && Math.Abs(velocity.Y) < Math.Abs(velocity.X))
                || (!vertical && Math.Abs(velocity.X) < Math.Abs(velocity.Y)))
            {
                this.State = UIGestureRecognizerState.Cancelled;
            }
        }
    }
}
