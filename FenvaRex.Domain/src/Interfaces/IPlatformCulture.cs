/*
 * Provides the NumberFormatInfo that the platform uses to format numbers.
 */
using System.Globalization;

namespace FenvaRex.Domain.Interfaces
{
    public interface IPlatformCulture
    {
        NumberFormatInfo GetNumberFormatInfo();
    }
}
