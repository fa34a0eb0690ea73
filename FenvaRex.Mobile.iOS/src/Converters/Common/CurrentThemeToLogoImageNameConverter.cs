/*
 * Declares a logo image name converter built on CurrentThemeToImageNameConverterBase, overriding
 * its ImageNameFormat and CurrentTheme getters. The constructor fills _localesWithCustomLogo by
 * splitting a string on commas, so each array entry is one segment between commas.
 */
using FenvaRex.Mobile.Core.Configuration;
using FenvaRex.Mobile.Core.Converters.Base;
using MvvmCross;
using MvvmCross.Logging;
using System;
using System.Runtime.CompilerServices;
using Xamarin.Essentials;

namespace FenvaRex.Mobile.iOS.Converters.Common
{
  public class CurrentThemeToLogoImageNameConverter : CurrentThemeToImageNameConverterBase
  {
    private readonly string[] _localesWithCustomLogo;

    protected override string ImageNameFormat
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get;
    }

    protected override string CurrentTheme
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public CurrentThemeToLogoImageNameConverter()
    {
      _ = _localesWithCustomLogo = string.Empty.Split(',');
    }
  }
}
