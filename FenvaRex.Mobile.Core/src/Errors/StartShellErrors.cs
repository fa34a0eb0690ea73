namespace FenvaRex.Mobile.Core.Errors
{
    /// <summary>
    /// Why the shell could not start, as reported in a ShellInitializationMessage.
    /// </summary>
    public static class StartShellErrors
    {
        public const string APPLICATION_VERSION_NOT_SUPPORTED = nameof(APPLICATION_VERSION_NOT_SUPPORTED);
    }
}
