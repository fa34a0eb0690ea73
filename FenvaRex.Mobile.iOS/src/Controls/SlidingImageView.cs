/*
 * Pans an image view across this view in an endless back-and-forth loop, so an image larger than
 * the frame is shown one part at a time. Image, ImageView, SlidingDirection and ImageId have to be
 * set before the view joins a superview, because joining one starts the loop and loads the image.
 * Each start replaces the image view's leading and width constraints. Two chained animations move
 * the leading constant out and back, and then StartAnimation runs again. A run counter is bumped
 * on every superview change, and completions that belong to an earlier run stop instead of
 * restarting.
 */
using System;
using System.ComponentModel;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Schemes.Infos.Image;
using FenvaRex.Mobile.Core.ViewModels.Base.Interfaces;
using FenvaRex.Mobile.Libs.Image.Interfaces;
using CoreGraphics;
using Foundation;
using MvvmCross;
using MvvmCross.Platforms.Ios.Binding.Views;
using UIKit;

namespace FenvaRex.Mobile.iOS.Controls
{
    [Register("SlidingImageView"), DesignTimeVisible(true)]
    public class SlidingImageView : MvxView
    {
        #region Constants

        /// <summary>
        /// Seconds for each of the two legs of one loop.
        /// </summary>
        private const double DefaultDuration = 7d;

        #endregion

        #region Bindable Properties

        public double Duration
        {
            set { _duration = value; }
        }

        public SlidingDirection SlidingDirection
        {
            set => _slidingDirection = value;
        }

        public UIImage Image
        {
            set => _image = value;
        }

        public UIImageView ImageView
        {
            set => _imageView = value;
        }

        public string ImageId
        {
            set => this._imageId = value;
        }

        #endregion

        #region Fields Private

        private string _imageId;

        /// <summary>
        /// Each run captures this value, and any superview change makes older runs stop at their
        /// next completion.
        /// </summary>
        private int _animationRun;
        private int _deltaX;
        private NSLayoutConstraint _leadingAnchor;
        private NSLayoutConstraint _widthAnchor;

        private double _duration;

        private SlidingDirection _slidingDirection;

        private UIImage _image;

        private UIImageView _imageView;

        #endregion

        #region Constructors

        public SlidingImageView(IntPtr handler) : base(handler)
        {
            _duration = DefaultDuration;
        }

        #endregion

        #region Base Methods

        public override void MovedToSuperview()
        {
            // The counter is bumped even on removal, so the running loop stops once the view
            // leaves its superview.
            _animationRun++;

            if (Superview == null)
            {
                return;
            }

            StartAnimation();
            LoadAndSetImage(_imageId);

            // Lays out the superview at once so the new constraints take effect.
            Superview.LayoutIfNeeded();
        }

        #endregion

        #region Private Methods

        private void LoadAndSetImage(string value)
        {
            if (value != null)
            {
                // The id must be an absolute URI string, or the Uri constructor throws; a null id
                // loads nothing.
                var imageUri = new Uri(value, UriKind.Absolute);

                // sets the image and caches it
                new[] { imageUri }.GetNextFile(file => _imageView.Image = UIImage.FromFile(file.Path));
            }
        }

        private void StartAnimation()
        {
            // The previous run's constraints are switched off first so they do not conflict with
            // the new ones.
            if (_leadingAnchor != null)
            {
                _leadingAnchor.Active = false;
            }

            if (_widthAnchor != null)
            {
                _widthAnchor.Active = false;
            }

            var run = _animationRun;

            var sizeRatioView = new UIView();
            
            // Image must already be set; only its size is used here, to work out how wide the
            // image view must be.
            var image = _image.Size;
            
            var imageRatio = image.Width / image.Height;
            var superViewRatio = Frame.Width / Frame.Height;

            float viewWidth;
            float viewHeight;
            float diffX;
            float diffY;

            // For example, a 600x300 image in a 300x200 frame has a ratio of 2 against 1.5, so
            // this branch gives a 600x400 size. A relatively taller image takes the other branch,
            // which keeps the image height and scales the width by the frame's ratio.
            if (imageRatio > superViewRatio)
            {
                viewWidth = (float)image.Width;

                // compute the diffX in percentage. 0.5 means that it is at the middle
                diffX = (float)(image.Width - Frame.Width) / (viewWidth == 0 ? 1 : viewWidth);
                diffX /= 2;

                viewHeight = (float)(Frame.Height * viewWidth / Frame.Width);
                diffY = (viewHeight - (float)Frame.Height) / 2;

                sizeRatioView.WidthAnchor.ConstraintEqualTo(viewWidth).Active = true;
                sizeRatioView.HeightAnchor.ConstraintEqualTo(viewHeight).Active = true;
            }
            else
            {
                viewHeight = (float)image.Height;

                // compute the diffY in percentage. 0.5 means that it is at the middle
                diffY = (float)(image.Height - Frame.Height) / (viewHeight == 0 ? 1 : viewHeight);
                diffY /= 2;

                viewWidth = (float)(Frame.Width * viewHeight / Frame.Height);
                diffX = (viewWidth - (float)Frame.Width) / 2;

                sizeRatioView.WidthAnchor.ConstraintEqualTo(viewWidth).Active = true;
                sizeRatioView.HeightAnchor.ConstraintEqualTo(viewHeight).Active = true;
            }

            _deltaX = (int)diffX;

            var r = new CGRect(0, 0, viewWidth, viewHeight);

            // Aspect Fill
            float minFrameRatio = 0.0f;
            float remainingSpace = 1.0f - minFrameRatio;
            // Since minFrameRatio is 0, the whole overflow is travelled: in the example, 600 minus
            // 300 gives 300 points.
            float animationDistanceFrame = remainingSpace * (float)(r.Width - Frame.Width);

            var animationInitialX = 0f;

            switch (_slidingDirection)
            {
                case SlidingDirection.LeftToRight:
                    animationInitialX = 0;
                    break;
                case SlidingDirection.RightToLeft:
                    // Right-to-left starts with the image's right edge on the frame's right edge,
                    // which is 300 minus 600, or -300, in the example.
                    animationInitialX = (float)(Frame.Width - r.Width);
                    break;
            }

            // create a new constraint for start
            _leadingAnchor = _imageView.LeadingAnchor.ConstraintEqualTo(this.LeadingAnchor, animationInitialX);
            _leadingAnchor.Active = true;

            // create a new constraint for end X
            _widthAnchor = _imageView.WidthAnchor.ConstraintGreaterThanOrEqualTo((nfloat)r.Width);
            // Keeps the image view at least as wide as the computed width, so it overflows the
            // frame by the travel distance.
            _widthAnchor.Active = true;

            // update the layout, BEFORE the animation
            this.SetNeedsLayout();

            UIView.Animate(_duration, 0, UIViewAnimationOptions.CurveLinear, () =>
            {
                // In the example, left-to-right moves from 0 to -300 and right-to-left from -300
                // to 0, each linearly over Duration seconds.
                _leadingAnchor.Constant = _slidingDirection == SlidingDirection.RightToLeft ? 0 : -animationDistanceFrame;

                // update the layout, DURING the animation
                this.LayoutSubviews();
            }, () =>
            {
                // A newer run has started, so this chain ends here.
                if (run != _animationRun)
                {
                    return;
                }

                switch (_slidingDirection)
                {
                    case SlidingDirection.LeftToRight:
                        // from left to right: stick the image view to the right
                        _leadingAnchor.Constant = Frame.Width - r.Width;
                        break;
                    case SlidingDirection.RightToLeft:
                        // from right to left: stick the image view to the left
                        _leadingAnchor.Constant = 0;
                        break;
                }

                // update the layout, AFTER the animation
                this.LayoutSubviews();

                UIView.Animate(_duration, 0, UIViewAnimationOptions.CurveLinear, () =>
                {
                    switch (_slidingDirection)
                    {
                        case SlidingDirection.LeftToRight:
                            // from left to right: move back the view from right to left
                            _leadingAnchor.Constant = (float)(Frame.Width - r.Width) + animationDistanceFrame;
                            break;
                        case SlidingDirection.RightToLeft:
                            // from right to left: move back the view from left to right
                            _leadingAnchor.Constant = -animationDistanceFrame;
                            break;
                    }
                    this.LayoutSubviews();
                }, () =>
                {
                    if (run != _animationRun)
                    {
                        return;
                    }

                    // With a zero bounds origin, the example resets to 0 for left-to-right and to
                    // 300 minus 600, or -300, for right-to-left, which are the starting positions.
                    switch (_slidingDirection)
                    {
                        case SlidingDirection.LeftToRight:
                            // put back into its original position
                            _leadingAnchor.Constant = (float)Bounds.Left;
                            break;
                        case SlidingDirection.RightToLeft:
                            // put back into its original position
                            _leadingAnchor.Constant = (float)Bounds.Right - r.Width;
                            break;
                    }
                    this.LayoutSubviews();
                    // when the animaton ends, start the animation again
                    this.StartAnimation();
                });
            });
        }
        #endregion
    }
}
