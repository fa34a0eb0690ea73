/*
 * Builds .NET number formatting from the Java default locale's language tag, so separators follow
 * Android's locale. If .NET rejects the tag, it falls back to the current .NET culture's format.
 */
using FenvaRex.Domain.Interfaces;
using System;
using System.Globalization;
using Java.Util;

namespace FenvaRex.Mobile.Droid.Services.Device
{
    public class DroidPlatformCulture : IPlatformCulture
    {
        public NumberFormatInfo GetNumberFormatInfo()
        {
            try
            {
                var cultureInfo = new CultureInfo(Locale.Default.ToLanguageTag());
                return cultureInfo.NumberFormat;
            }
            catch (Exception)
            {
                return CultureInfo.CurrentCulture.NumberFormat;
            }
        }
    }
}
