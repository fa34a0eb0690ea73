/*
 * Declares an MvvmCross converter typed from the Money domain model to bool, with no state of its
 * own.
 */
using FenvaRex.Domain.Extensions;
using FenvaRex.Domain.Models;
using MvvmCross.Converters;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.iOS.Converters.Common
{
  public class MoneyToHiddenConverter : MvxValueConverter<Money, bool>
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MoneyToHiddenConverter() : base()
    {
    }
  }
}
