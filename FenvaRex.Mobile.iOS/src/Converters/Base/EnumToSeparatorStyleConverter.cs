/*
 * Declares an abstract MvvmCross converter from any enum to UITableViewCellSeparatorStyle.
 * Subclasses override the four virtual arrays, each named after one separator style and each
 * holding enum values.
 */
using MvvmCross;
using MvvmCross.Converters;
using System;
using System.Runtime.CompilerServices;
using UIKit;

namespace FenvaRex.Mobile.iOS.Converters.Base
{
  public abstract class EnumToSeparatorStyleConverter<TEnum> : MvxValueConverter<TEnum, UITableViewCellSeparatorStyle>
    where TEnum : Enum
  {
    protected virtual TEnum[] None { [MethodImpl(MethodImplOptions.NoInlining)] get; }
    protected virtual TEnum[] SingleLine { [MethodImpl(MethodImplOptions.NoInlining)] get; }
    protected virtual TEnum[] SingleLineEtched { [MethodImpl(MethodImplOptions.NoInlining)] get; }
    protected virtual TEnum[] DoubleLineEtched { [MethodImpl(MethodImplOptions.NoInlining)] get; }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected EnumToSeparatorStyleConverter() : base()
    {
    }
  }
}
