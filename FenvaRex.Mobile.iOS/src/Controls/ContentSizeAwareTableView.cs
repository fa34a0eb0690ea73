/*
 * Declares a UITableView subclass that overrides the ContentSize setter, the property UIKit
 * assigns when the table's scrollable content size changes.
 */
using FenvaRex.Mobile.iOS.Controls;
using CoreGraphics;
using Foundation;
using System.Runtime.CompilerServices;
using UIKit;

namespace FenvaRex.Mobile.iOS.Controls
{
  public class ContentSizeAwareTableView : UITableView
  {
    public override CGSize ContentSize
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public ContentSizeAwareTableView() : base()
    {
    }
  }
}
