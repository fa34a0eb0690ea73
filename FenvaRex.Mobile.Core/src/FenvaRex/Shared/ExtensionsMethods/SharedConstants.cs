namespace FenvaRex.Shared.ExtensionsMethods
{
    public static class SharedConstants
    {
        /// <summary>
        /// The screen the app returns to as its home: the shell with the bottom tabs.
        /// </summary>
        public const string HomeViewModel = "ShellViewModel";
    }
}
