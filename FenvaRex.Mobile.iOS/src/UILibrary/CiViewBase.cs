/*
 * Abstract base for MvvmCross-bound views that adds property-change notification, a spotlight
 * parent hook and gesture lifecycle hooks. Subclasses supply colors and styling and override the
 * attach and detach hooks. The base calls attach when the view wakes from a nib already inside a
 * window or is about to join a window. It calls detach when the view is about to leave its
 * superview.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Models.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Spotlight.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Services.Spotlight.Sequencers.Delegate;
using FenvaRex.Mobile.Core.Spotlight;
using FenvaRex.Mobile.Core.Spotlight.Spotlights;
using FenvaRex.Mobile.iOS.Services;
using CoreGraphics;
using MvvmCross.Platforms.Ios.Binding.Views;
using UIKit;

namespace FenvaRex.Mobile.iOS.UILibrary
{
    public abstract class CiViewBase : MvxView, ICiViewBase, ISpotlightPOHolder, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        private ISpotlightPO _spotlightPO;

        #region Constructors

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected CiViewBase (RectangleF bounds)
            : base(bounds)
        {
        }

        [MethodImpl (MethodImplOptions.NoInlining)]
        protected CiViewBase (IntPtr handle)
            : base(handle)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected CiViewBase(CGRect frame)
            : base(frame)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected CiViewBase()
        {
        }

        #endregion

        public override void AwakeFromNib ()
        {
            base.AwakeFromNib ();

            // A view not yet in a window waits for WillMoveToWindow to attach. Both paths can run,
            // so attach overrides may be called more than once.
            if (Window != null)
            {
                AttachGestureRecognizers ();
            }
        }
        
        public ISpotlightPO SpotlightPO
        {
            set
            {
                // The value is used right away, so it must not be null. The presentation object is
                // told to treat this view as its parent.
                _spotlightPO = value;

                _spotlightPO.SetSpotlightParentView (this);
            }
        }
        
        public override void WillMoveToWindow (UIWindow window)
        {
            base.WillMoveToWindow (window);

            if(window != null)
            {
                AttachGestureRecognizers ();
            }
        }

        public override void WillMoveToSuperview (UIView newsuper)
        {
            base.WillMoveToSuperview (newsuper);

            // Only removal, signalled by a null new superview, triggers detaching. Moving from one
            // superview to another does not.
            if (newsuper == null)
            {
                DetachGestureRecognizers();
            }
        }

        /// <summary>
        /// Subclasses are expected to call their parent.
        /// </summary>
        protected virtual void AttachGestureRecognizers()
        {
        }

        /// <summary>
        /// Subclasses are expected to call their parent.
        /// </summary>
        protected virtual void DetachGestureRecognizers ()
        {
        }

        /// <summary>
        /// CallerMemberName fills in the property name when this is called from a setter with no
        /// argument.
        /// </summary>
        protected virtual void OnPropertyChanged ([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke (this, new PropertyChangedEventArgs (propertyName));
        }
        
        #region ICiView 

        public abstract void SetColors ();

        public abstract void ApplyStyle (bool animate = false);

        #endregion
    }
}
