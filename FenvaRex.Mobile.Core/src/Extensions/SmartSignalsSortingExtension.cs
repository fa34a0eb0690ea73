/*
 * Declares the static class SmartSignalsSortingExtension, which declares no members.
 */
namespace FenvaRex.Mobile.Core.Extensions
{
    using System.Runtime.CompilerServices;

    #region -- SmartSignalsSortingExtension --

    public static class SmartSignalsSortingExtension
    {
    }

    #endregion
}
