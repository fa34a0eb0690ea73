namespace FenvaRex.Mobile.Core.Constants
{
    /// <summary>
    /// Tags of the menu entries, which tell them apart whatever their localized text.
    /// </summary>
    public static class MenuItemTags
    {
        public const string TagInbox = nameof(TagInbox);
        public const string TagSupport = nameof(TagSupport);
        public const string TagSettings = nameof(TagSettings);
    }
}
