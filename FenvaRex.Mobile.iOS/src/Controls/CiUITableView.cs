/*
 * Declares a UITableView subclass that overrides ReloadData and offers an OnDataReloaded event
 * that other code can subscribe to.
 */
using System;
using System.Runtime.CompilerServices;
using UIKit;

namespace FenvaRex.Mobile.iOS.Controls
{
  public class CiUITableView : UITableView
  {
    public event EventHandler OnDataReloaded;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void ReloadData()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public CiUITableView() : base()
    {
    }
  }
}
