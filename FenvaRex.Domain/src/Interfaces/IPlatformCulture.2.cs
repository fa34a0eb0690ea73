using System.Globalization;

namespace FenvaRex.Domain.Interfaces;

/// <summary>
/// Gives formatting code the device culture's number symbols, such as the currency decimal
/// separator used in price text.
/// </summary>
public interface IPlatformCulture
{
    /// <summary>
    /// Gets a read-only NumberFormatInfo that formats values based on the current culture.
    /// </summary>
    NumberFormatInfo GetNumberFormatInfo();
}
