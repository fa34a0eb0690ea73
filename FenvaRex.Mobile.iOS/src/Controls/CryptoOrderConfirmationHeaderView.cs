/*
 * Declares a confirmation header view whose layout comes from the nib named
 * CryptoOrderConfirmationHeaderView in the main bundle. The nib loader fills its private Outlet
 * properties, each of which only copies the connected label or image view into a backing field.
 * Assigning DataContext stores an ICryptoOrderConfirmationHeaderPO and runs Bind straight away.
 */
using FenvaRex.Domain.Enums;
using FenvaRex.Mobile.Core.Configuration.Abstractions;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Interfaces;
using FenvaRex.Mobile.iOS.UILibrary;
using CoreGraphics;
using Foundation;
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using UIKit;

namespace FenvaRex.Mobile.iOS.Controls
{
  [Register("CryptoOrderConfirmationHeaderView")]
  public class CryptoOrderConfirmationHeaderView : UIView
  {
    /// <summary>
    /// Created once for the type and shared by all instances; Key holds the same name as an
    /// NSString.
    /// </summary>
    public static readonly UINib Nib = UINib.FromName("CryptoOrderConfirmationHeaderView", NSBundle.MainBundle);
    public static readonly NSString Key = new NSString("CryptoOrderConfirmationHeaderView");

    private ICryptoOrderConfirmationHeaderPO _dataContext;
    private CiLabel _accountIdLabel;
    private CiLabel _accountIdValue;
    private CiLabel _fillDate;
    private CiLabel _orderIdLabel;
    private CiLabel _orderIdValue;
    private CiLabel _tradeConfirmation;
    private UIImageView _checkImage;

    /// <summary>
    /// Takes a System.Drawing RectangleF; the other two constructors take a native handle and a
    /// CGRect.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public CryptoOrderConfirmationHeaderView(RectangleF bounds) : base(bounds)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public CryptoOrderConfirmationHeaderView(IntPtr handle) : base(handle)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public CryptoOrderConfirmationHeaderView(CoreGraphics.CGRect frame) : base(frame)
    {
    }

    public ICryptoOrderConfirmationHeaderPO DataContext
    {
      set
      {
        // Bind runs on every assignment, including null or a repeat of the same object.
        _dataContext = value;
        Bind();
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SetLabelsStyle()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SetColors()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SetTexts()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Initialize()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Bind()
    {
    }

    /// <summary>
    /// Outlet exposes this setter to Objective-C, so loading the nib assigns the connected view;
    /// the properties below follow the same pattern.
    /// </summary>
    [Outlet]
    private CiLabel AccountIDLabel
    {
      set
      {
        _accountIdLabel = value;
      }
    }

    [Outlet]
    private CiLabel AccountIDValue
    {
      set
      {
        _accountIdValue = value;
      }
    }

    [Outlet]
    private CiLabel FillDate
    {
      set
      {
        _fillDate = value;
      }
    }

    [Outlet]
    private CiLabel OrderIDLabel
    {
      set
      {
        _orderIdLabel = value;
      }
    }

    [Outlet]
    private CiLabel OrderIDValue
    {
      set
      {
        _orderIdValue = value;
      }
    }

    [Outlet]
    private CiLabel TradeConfirmation
    {
      set
      {
        _tradeConfirmation = value;
      }
    }

    [Outlet]
    private UIImageView CheckImage
    {
      set
      {
        _checkImage = value;
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ReleaseDesignerOutlets()
    {
    }
  
  }
}
