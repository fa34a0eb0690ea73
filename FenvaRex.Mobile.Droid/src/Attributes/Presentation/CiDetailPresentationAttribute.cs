/*
 * Defines fragment presentation attributes whose default transitions are fade in and fade out for
 * both entering and popping. The attribute also carries a separate ClearBackStackHistory flag that
 * is stored on the attribute for whatever presenter reads it.
 */
using System;
using Android.Views;
using MvvmCross.Platforms.Android.Presenters.Attributes;

namespace FenvaRex.Mobile.Droid.Attributes.Presentation
{
    public class CiDetailPresentationAttribute : MvxFragmentPresentationAttribute
    {
        /// <summary>
        /// Every parameter except clearBackStackHistory is forwarded to the base unchanged. The
        /// base's final argument is always a fixed false, so callers cannot set it through this
        /// constructor.
        /// </summary>
        public CiDetailPresentationAttribute(Type activityHostViewModelType = null,
                                           int fragmentContentId = Window.IdAndroidContent,
                                           bool addToBackStack = false,
                                           int enterAnimation = Resource.Animation.abc_fade_in,
                                           int exitAnimation = Resource.Animation.abc_fade_out,
                                           int popEnterAnimation = Resource.Animation.abc_fade_in,
                                           int popExitAnimation = Resource.Animation.abc_fade_out,
                                           int transitionStyle = int.MinValue,
                                           Type fragmentHostViewType = null,
                                           bool isCacheableFragment = false,
                                           string? tag = null,
                                           string popBackStackImmediateName = "",
                                           MvxPopBackStack popBackStackImmediateFlag = MvxPopBackStack.Inclusive,
                                           bool clearBackStackHistory = false
            ) : base(activityHostViewModelType, fragmentContentId, addToBackStack, enterAnimation, exitAnimation, popEnterAnimation,
                     popExitAnimation, transitionStyle, fragmentHostViewType, isCacheableFragment, tag, popBackStackImmediateName,
                     popBackStackImmediateFlag, false)
        {
            ClearBackStackHistory = clearBackStackHistory;
        }
        
        /// <summary>
        /// Not part of the base attribute; it only takes effect where presentation code checks it.
        /// </summary>
        public bool ClearBackStackHistory { get; set; }
    }
}
