/*
 * Declares the PositionStatus version of the separator style converter, overriding the None and
 * SingleLine arrays while the two etched styles keep the base definitions. PositionStatus members
 * can be named bare through the static using.
 */
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Utilities;
using FenvaRex.Mobile.iOS.Converters.Base;
using System.Runtime.CompilerServices;
using static FenvaRex.Mobile.Core.Enums.PositionStatus;

namespace FenvaRex.Mobile.iOS.Converters.Portfolio
{
  public class PositionStatusToSeparatorStyleConverter : EnumToSeparatorStyleConverter<PositionStatus>
  {
    protected override PositionStatus[] None
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get;
    }

    protected override PositionStatus[] SingleLine
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public PositionStatusToSeparatorStyleConverter() : base()
    {
    }
  }
}
