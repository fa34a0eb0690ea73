namespace FenvaRex.Mobile.Core.Extensions
{
    using PresentationObjects.SmartSignals.Interfaces;
    using System.Runtime.CompilerServices;

    #region -- SmartSignalsSortingExtension --

    public static class SmartSignalsSortingExtension
    {
    }

    #endregion
}
