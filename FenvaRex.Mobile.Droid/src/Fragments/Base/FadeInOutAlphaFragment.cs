/*
 * Fades the current activity's shared alpha layer in while this dialog fragment is shown, and out
 * when it detaches. OnCreateView saves the layer's TranslationZ and animates its alpha from 0 to
 * 0.6; OnDetach animates it from 0.6 back to 0. Each AnimateAlpha call builds a new ValueAnimator
 * whose update handler writes the alpha. When ShouldAlphaLayerBeOverBottomNavigation is set, the
 * start handler lifts the layer to Z 1000 on show and the end handler restores the saved Z on
 * hide.
 */
using Android.Animation;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.Extensions.CurrentActivityExtensions;

namespace FenvaRex.Mobile.Droid.Fragments.Base
{
  public abstract class FadeInOutAlphaFragment<TViewModel> : DialogFragmentBase<TViewModel>
    where TViewModel : class, IViewModelBase
  {
    /// <summary>
    /// Peak layer alpha; AnimateAlpha scales its 0 and 1 endpoints by this value.
    /// </summary>
    const float AlphaPercentage = 0.6f;
	  const int AlphaLayerOverBottomNavigation = 1000;
	  float _alphaLayerTranslationZ;
    /// <summary>
    /// Direction of the latest AnimateAlpha call, read by the start and end handlers.
    /// </summary>
    private bool _visibleAnimator;
    private ValueAnimator _valueAnimator;
    private View _currentAlphaLayer;

    protected virtual bool ShouldAlphaLayerBeOverBottomNavigation => false;
    
    protected virtual bool ShouldShowBottomNavigationBar => true;

    protected virtual bool IgnoreBottomBarVisibilityChanges => false;

    #region Methods - Overridden

    public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
    {
	    // Saved before the show animation can lift the layer, so the end handler restores the Z
	    // the layer had before.
	    _alphaLayerTranslationZ = GetCurrentAlphaLayer().TranslationZ;

      AnimateAlpha(true);

      base.OnCreateView(inflater, container, savedInstanceState);
      
      FragmentView.Background = new ColorDrawable(Color.Transparent);
      
      return FragmentView;
    }

    public override void OnAttach(Android.Content.Context context)
    {
      base.OnAttach(context);

      if (!IgnoreBottomBarVisibilityChanges)
      {
        (Activity as Activities.App.ShellActivity)?.SetBottomBarVisibility(ShouldShowBottomNavigationBar);
      }
    }

    public override void OnDetach()
    {
      base.OnDetach();

      AnimateAlpha(false);
 
      // The bar is shown again on detach, whatever ShouldShowBottomNavigationBar returned.
      if (!IgnoreBottomBarVisibilityChanges)
      {
        (Activity as Activities.App.ShellActivity)?.SetBottomBarVisibility(true);
      }
    }

    public override void OnDestroy()
    {
      base.OnDestroy();

      // Only the animator from the latest AnimateAlpha call is unsubscribed here.
      _valueAnimator.Update -= AnimatorOnUpdate;
      _valueAnimator.AnimationStart -= AnimatorOnAnimationStart;
      _valueAnimator.AnimationEnd -= AnimatorOnAnimationEnd;
    }

    #endregion Methods - Overridden

    #region Methods - Non-Public

    protected void AnimateAlpha(bool visible)
    {
      _currentAlphaLayer = GetCurrentAlphaLayer();
      _visibleAnimator = visible;

      // For visible = true the endpoints are 0 and 1, so alpha runs 0 → 0.6; for false they are 1
      // and 0, so alpha runs 0.6 → 0.
      var firstIterationValue = !_visibleAnimator ? 1 : 0;
      var secondIterationValue = _visibleAnimator ? 1 : 0;

      _valueAnimator = ValueAnimator.OfFloat(
        firstIterationValue * AlphaPercentage,
        secondIterationValue * AlphaPercentage);

      _valueAnimator.SetDuration(_currentAlphaLayer.ShortAnimationDuration());
      // The start handler's Z change and the first alpha update come 100 ms after Start.
      _valueAnimator.StartDelay = 100;
      _valueAnimator.Update -= AnimatorOnUpdate;
      _valueAnimator.Update += AnimatorOnUpdate;
      _valueAnimator.AnimationStart -= AnimatorOnAnimationStart;
      _valueAnimator.AnimationStart += AnimatorOnAnimationStart;
      _valueAnimator.AnimationEnd -= AnimatorOnAnimationEnd;
      _valueAnimator.AnimationEnd += AnimatorOnAnimationEnd;
      _valueAnimator.Start();
    }

    private View GetCurrentAlphaLayer()
    {
      // Read afresh on each call, so the animation targets whichever activity is current at that
      // moment.
      return Microsoft.Maui.ApplicationModel.Platform.CurrentActivity
        .GetBaseActivity()?.AlphaLayer;
    }

    private void AnimatorOnAnimationEnd(object sender, System.EventArgs e)
    {
      if (!_visibleAnimator && ShouldAlphaLayerBeOverBottomNavigation)
      {
        _currentAlphaLayer.TranslationZ = _alphaLayerTranslationZ;
      }
    }
    
    private void AnimatorOnAnimationStart(object sender, System.EventArgs e)
    {
      if (_visibleAnimator && ShouldAlphaLayerBeOverBottomNavigation)
      {
        _currentAlphaLayer.TranslationZ = AlphaLayerOverBottomNavigation;
      }
    }
    
    private void AnimatorOnUpdate(object sender, ValueAnimator.AnimatorUpdateEventArgs e)
    {
      // AnimatedValue is the float interpolated between the two endpoints set in AnimateAlpha.
      _currentAlphaLayer.Alpha = (float)e?.Animation?.AnimatedValue;
    }

    #endregion Methods - Non-Public
  }
}
