namespace FenvaRex.Shared.NetStandardLibs.Miscellaneous.Extensions
{
    /// <summary>
    /// A navigation event the app records.
    /// </summary>
    public enum NavigationEventType
    {
        BeforeNavigate,
        AfterNavigate,
        BeforeClose,
        AfterChangePresentation
    }
}
