/*
 * A tab presentation attribute that behaves exactly like the detail attribute with the same fade
 * defaults. Being its own type, it lets presenters tell tabs apart from other detail fragments.
 */
using Android.Views;
using System;

namespace FenvaRex.Mobile.Droid.Attributes.Presentation;

public class CiTabPresentationAttribute : CiDetailPresentationAttribute
{
    /// <summary>
    /// The base constructor is given false for clearBackStackHistory and the real value is assigned
    /// to the property afterwards. The flag therefore ends up holding the caller's argument, the
    /// same as on the detail attribute.
    /// </summary>
    public CiTabPresentationAttribute(Type activityHostViewModelType = null,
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
                                      MvvmCross.Platforms.Android.Presenters.Attributes.MvxPopBackStack popBackStackImmediateFlag = MvvmCross.Platforms.Android.Presenters.Attributes.MvxPopBackStack.Inclusive,
                                      bool clearBackStackHistory = false)
        : base(activityHostViewModelType, fragmentContentId, addToBackStack, enterAnimation, exitAnimation, popEnterAnimation, popExitAnimation,
               transitionStyle, fragmentHostViewType, isCacheableFragment, tag, popBackStackImmediateName, popBackStackImmediateFlag, false)
    {
        ClearBackStackHistory = clearBackStackHistory;
    }
}
