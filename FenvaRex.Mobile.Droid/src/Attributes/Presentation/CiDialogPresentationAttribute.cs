/*
 * Presents a view model as a dialog fragment, defaulting every enter and pop transition to fade in
 * and fade out and forwarding all arguments unchanged to the base.
 */
using System;
using MvvmCross.Platforms.Android.Presenters.Attributes;

namespace FenvaRex.Mobile.Droid.Attributes.Presentation;

public class CiDialogPresentationAttribute : MvxDialogFragmentPresentationAttribute
{
    public CiDialogPresentationAttribute(bool cancelable = true,
        Type? activityHostViewModelType = null,
        bool addToBackStack = false,
        int enterAnimation = Resource.Animation.abc_fade_in,
        int exitAnimation = Resource.Animation.abc_fade_out,
        int popEnterAnimation = Resource.Animation.abc_fade_in,
        int popExitAnimation = Resource.Animation.abc_fade_out,
        int transitionStyle = int.MinValue,
        bool isCacheableFragment = false) 
        : base(cancelable, activityHostViewModelType, addToBackStack, enterAnimation, exitAnimation, 
               popEnterAnimation, popExitAnimation, transitionStyle , isCacheableFragment)
    {
    }
}
