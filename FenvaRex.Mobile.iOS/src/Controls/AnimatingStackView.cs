/*
 * Reveals the arranged subviews one after another: each fades in from transparent while sliding
 * from a vertical offset back to its place, and the end of each animation starts the next one. The
 * chain begins only once WillAppear has been called and the first layout pass has run, whichever
 * comes last. Duration and PositionDelta are read as each view starts.
 */
using System;
using System.Collections;
using FenvaRex.Mobile.iOS.Views.GetShareDealingAccount;
using CoreAnimation;
using CoreGraphics;
using Foundation;
using UIKit;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.iOS.Controls
{
  [Register("AnimatingStackView")]
  public class AnimatingStackView : UIStackView
  {
    private IEnumerable _itemSource;
    /// <summary>
    /// Index of the subview animated last; it starts at 0, the view StartFirstAnimation handles,
    /// and only grows.
    /// </summary>
    private int _animatingChildrenIndex;
    private bool _didLayoutSubviews;
    private bool _shouldFireAnimationAfterLayout;
    /// <summary>
    /// Seconds added to the 0.2 s base of every view's animation.
    /// </summary>
    private double _duration;
    /// <summary>
    /// Vertical start offset; in UIKit a positive value starts a view below its place.
    /// </summary>
    private nfloat _positionDelta;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public AnimatingStackView(IntPtr handle) : base(handle)
    {
      BuildViews();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public AnimatingStackView(CGRect rect) : base(rect)
    {
      BuildViews();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public AnimatingStackView(NSCoder coder) : base(coder)
    {
      BuildViews();
    }

    public double Duration
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { _duration = value; }
    }

    public nfloat PositionDelta
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { _positionDelta = value; }
    }

    public IEnumerable ItemSource
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      set {}
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void WillAppear()
    {
      _shouldFireAnimationAfterLayout = true;

      if (_didLayoutSubviews && _shouldFireAnimationAfterLayout)
        StartFirstAnimation();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void LayoutSubviews()
    {
      base.LayoutSubviews();

      if (_didLayoutSubviews) return;

      _didLayoutSubviews = true;

      if (_shouldFireAnimationAfterLayout)
        StartFirstAnimation();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void BuildViews()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void HideChildren()
    {
      foreach (var view in ArrangedSubviews)
      {
        view.Alpha = 0;
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void StartFirstAnimation()
    {
      if (ArrangedSubviews.Length == 0)
        return;

      // Every view goes transparent so the later ones stay hidden until their turn in the chain.
      HideChildren();
      ArrangedSubviews[0].Alpha = 0;
      ArrangedSubviews[0].Transform = CGAffineTransform.MakeTranslation(0, _positionDelta);
      // The completion block set inside this transaction runs when the animations added within it
      // finish, and it hands off to FireAnimation.
      CATransaction.Begin();
      CATransaction.CompletionBlock = () => this.FireAnimation();
      UIView.Animate(0.2 + _duration, 0.0, UIViewAnimationOptions.TransitionNone,
        () =>
        {
          ArrangedSubviews[0].Alpha = 1;
          ArrangedSubviews[0].Transform = CGAffineTransform.MakeTranslation(0, 0);
        }, () => {});
      CATransaction.Commit();
    }
  
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void FireAnimation()
    {
      // Ends the chain after the last view. With 3 arranged subviews the index goes 0, 1, 2, and
      // the next call returns because 2 + 1 >= 3; with Duration 0.3 each view takes 0.5 s, about
      // 1.5 s in all.
      if (_animatingChildrenIndex + 1 >= ArrangedSubviews.Length)
        return;

      var prevIndex = _animatingChildrenIndex;

      _animatingChildrenIndex++;

      var viewToAnimate = ArrangedSubviews[_animatingChildrenIndex];

      viewToAnimate.Alpha = 0;
      viewToAnimate.Transform = CGAffineTransform.MakeTranslation(0, _positionDelta);

      viewToAnimate.Layer.RemoveAnimation(ArrangedSubviews[prevIndex].GetType().Name);
      viewToAnimate.Layer.RemoveAnimation(viewToAnimate.GetType().Name);
      CATransaction.Begin();
      CATransaction.CompletionBlock = () => this.FireAnimation();
      UIView.Animate(0.2 + _duration, 0.0, UIViewAnimationOptions.TransitionNone,
        () =>
        {
          viewToAnimate.Alpha = 1;
          viewToAnimate.Transform = CGAffineTransform.MakeTranslation(0, 0);
        }, () => { });
      CATransaction.Commit();
    }
  }
}
