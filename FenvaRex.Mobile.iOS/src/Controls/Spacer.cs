/*
 * Declares Spacer, a UIView subclass with only a parameterless constructor and no members of its
 * own.
 */
using Foundation;
using UIKit;
using CoreGraphics;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.iOS.Controls
{
  public class Spacer : UIView
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public Spacer()
    {
    }
  }
}
