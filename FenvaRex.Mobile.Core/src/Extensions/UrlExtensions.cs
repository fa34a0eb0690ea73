/*
 * Declares the static class UrlExtensions, which declares no members.
 */
namespace FenvaRex.Mobile.Core.Extensions
{
    using System.Runtime.CompilerServices;

    #region -- UrlExtensions --

    public static class UrlExtensions
    {
    }

    #endregion
}
