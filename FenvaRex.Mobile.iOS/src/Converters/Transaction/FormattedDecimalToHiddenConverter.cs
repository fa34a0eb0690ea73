/*
 * Declares an MvvmCross converter typed from IFormattedDecimal to bool, holding no state and built
 * through the base constructor.
 */
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Domain.Models.Interfaces;
using MvvmCross.Converters;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.iOS.Converters.Transaction
{
  public class FormattedDecimalToHiddenConverter : MvxValueConverter<IFormattedDecimal, bool>
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public FormattedDecimalToHiddenConverter() : base()
    {
    }
  }
}
