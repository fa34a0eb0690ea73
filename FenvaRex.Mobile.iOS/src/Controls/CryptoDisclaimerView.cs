/*
 * Declares a disclaimer view, registered for Objective-C by name, that derives from DisclaimerView
 * and overrides its Bind and InitLayoutAndContent hooks. It holds three CiLabel fields, a stack
 * view, a leading layout constraint and the proceeds disclaimer text. Two private methods hide and
 * show a paragraph.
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
  [Register("CryptoDisclaimerView")]
  public class CryptoDisclaimerView : DisclaimerView
  {
    private CiLabel _cryptoDisclaimerTextView;
    private CiLabel _cryptoExplanatoryParagraph;
    private CiLabel _cryptoProceedsTextView;
    private NSLayoutConstraint _disclaimerViewLeadingConstraint;
    private string _proceedsDisclaimer;
    private UIStackView _stackView;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public CryptoDisclaimerView() : base()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected internal CryptoDisclaimerView(IntPtr handle) : base(handle)
    {
    }

    public string ProceedsDisclaimer
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        // The text is kept in the field whether or not the label exists. It reaches the label only
        // when _cryptoProceedsTextView is already set, so a value assigned earlier is only stored
        // here.
        _proceedsDisclaimer = value;

        if (_cryptoProceedsTextView != null)
          _cryptoProceedsTextView.Text = _proceedsDisclaimer;
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Bind<T>(MvxFluentBindingDescriptionSet<IMvxBindingContextOwner, T> set, T viewModel)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void InitLayoutAndContent()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void HideParagraph()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ShowParagraph()
    {
    }
  }
}
