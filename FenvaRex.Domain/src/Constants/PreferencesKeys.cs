namespace FenvaRex.Domain.Constants
{
    /// <summary>
    ///     Note: keys must have the same name as constants ;)
    /// </summary>
    public static class PreferencesKeys
    {
        /// <summary>
        /// Value equals the constant name, as the summary above requires.
        /// </summary>
        public const string DefaultAccount = "DefaultAccount";
    }
}
