namespace FenvaRex.Mobile.Core.Constants.Warnings
{
    /// <summary>
    /// Localization keys of the warning bodies shown to the user.
    /// </summary>
    public static class UserWarnings
    {
        public const string Approval_ROQTooSmall_Body = "Approval_ROQTooSmall_Body";
        public const string Approval_BOQTooSmall_Body = "Approval_BOQTooSmall_Body";
        public const string Approval_DirectionChanged_Body = "Approval_DirectionChanged_Body";
    }
}
