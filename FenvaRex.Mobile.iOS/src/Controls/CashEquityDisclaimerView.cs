/*
 * Declares a disclaimer view, registered for Objective-C by name, that derives from DisclaimerView
 * and overrides its two hooks: Bind, which receives an MvvmCross fluent binding set together with
 * the view model, and InitLayoutAndContent. It keeps one CiLabel for its disclaimer text.
 */
using FenvaRex.Mobile.Core.Configuration;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Mobile.iOS.Controls.Base;
using FenvaRex.Mobile.iOS.Controls.Extensions;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.Shared.Abstractions.Configuration;
using CoreGraphics;
using Foundation;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Ios.Binding.BindingContext;
using System;
using System.Runtime.CompilerServices;
using UIKit;

namespace FenvaRex.Mobile.iOS.Controls
{
  [Register("CashEquityDisclaimerView")]
  public class CashEquityDisclaimerView : DisclaimerView
  {
    private CiLabel _disclaimerTextView;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public CashEquityDisclaimerView() : base()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected internal CashEquityDisclaimerView(IntPtr handle) : base(handle)
    {
    }

    /// <summary>
    /// T is the view model type that the fluent binding set targets.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Bind<T>(MvxFluentBindingDescriptionSet<IMvxBindingContextOwner, T> set, T viewModel)
    {
    }
 
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void InitLayoutAndContent()
    {
    }
  }
}
