/*
 * Declares a view, registered for Objective-C by name, that is filled from an item collection with
 * an ICiTwoColumnsStackViewProvider. It holds a main stack view and a separate view used as the
 * second column's vertical guideline. Assigning ItemsSource is what rebuilds its content.
 */
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.iOS.Views.Providers.Interfaces;
using Foundation;
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using UIKit;

namespace FenvaRex.Mobile.iOS.Controls
{
  [Register("CiTwoColumnStackView")]
  public class CiTwoColumnStackView : UIView
  {
    private IEnumerable _itemsSource;
    private UIView _secondColumnVerticalGuideline;
    private UIStackView _mainStackView;
    private ICiTwoColumnsStackViewProvider _viewProvider;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public CiTwoColumnStackView() : base()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected internal CiTwoColumnStackView(IntPtr handle) : base(handle)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public CiTwoColumnStackView(NSCoder coder) : base(coder)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public CiTwoColumnStackView(CoreGraphics.CGRect frame) : base(frame)
    {
    }

    public ICiTwoColumnsStackViewProvider ViewProvider
    {
      set
      {
        _viewProvider = value;
      }
    }

    public IEnumerable ItemsSource
    {
      set
      {
        // Every assignment, even of the same collection or of null, stores the value and then
        // calls ClearSubViews and Initialize in that order, so the clearing step always runs
        // before Initialize.
        _itemsSource = value;

        ClearSubViews();
        Initialize();
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Initialize()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void CreateViews()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ConstraintVerticalGuideline(CiTwoColumnStackItemViewBase item)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void AddRow(object po)
    {
    }
  }
}
