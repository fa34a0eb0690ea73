/*
 * Marks an activity class for plain activity presentation with default settings.
 */
using System;
using MvvmCross.Platforms.Android.Presenters.Attributes;

namespace FenvaRex.Mobile.Droid.Attributes.Presentation;

[AttributeUsage(AttributeTargets.Class)]
public class CiRootActivityPresentationAttribute : MvxActivityPresentationAttribute
{
    public CiRootActivityPresentationAttribute() { }
}
