/*
 * Wraps a CADisplayLink and forwards each frame to Update subscribers, passing the link's
 * Duration. Subscribing and unsubscribing are queued onto the main operation queue, so they take
 * effect asynchronously on the main thread. The link is added to and removed from the current run
 * loop in both default and common modes.
 */
using CoreAnimation;
using Foundation;
using System;

namespace FenvaRex.Mobile.iOS.Services.LabelAnimationProvider
{
    public class DisplayLinkWrapper
    {
        private CADisplayLink _displayLink;

        public event EventHandler<double> Update
        {
            add
            {
                // The handler is attached only when the queued operation runs, so a subscriber may
                // miss frames that fire before then.
                NSOperationQueue.MainQueue.AddOperation(() => _wrappedUpdate += value);
            }
            remove
            {
                NSOperationQueue.MainQueue.AddOperation(() => _wrappedUpdate -= value);
            }
        }

        private event EventHandler<double> _wrappedUpdate;

        private void CreateDisplayLink()
        {
            _displayLink = CADisplayLink.Create(DisplayLinkUpdate);
            _displayLink.AddToRunLoop(NSRunLoop.Current, NSRunLoop.NSDefaultRunLoopMode);
            // Registering in the common modes as well keeps frames firing while the run loop is in
            // tracking modes, such as during scrolling.
            _displayLink.AddToRunLoop(NSRunLoop.Current, NSRunLoop.NSRunLoopCommonModes);
        }

        private void DestroyDisplayLink()
        {
            _displayLink.RemoveFromRunLoop(NSRunLoop.Current, NSRunLoop.NSDefaultRunLoopMode);
            _displayLink.RemoveFromRunLoop(NSRunLoop.Current, NSRunLoop.NSRunLoopCommonModes);
            _displayLink = null;
        }

        private void DisplayLinkUpdate()
        {
            // This runs only while the link exists, because Duration is read from _displayLink.
            _wrappedUpdate(this, _displayLink.Duration);
        }

        public DisplayLinkWrapper()
        {
            // The empty starting delegate means the event is never null when invoked, even with no
            // subscribers.
            _wrappedUpdate = delegate { };
        }
    }
}
