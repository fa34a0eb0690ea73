/*
 * String constants that name image resources. The only group is Icons. Each value repeats its
 * constant's name, so nameof(constant) and the constant's value are the same string.
 */
namespace FenvaRex.Mobile.Core.Tools.ToolBox
{
    /// <summary>
    /// Keys of the image resources the heads hold.
    /// </summary>
    public static class ResourceKeys
    {
        /// <summary>
        /// Keys for icons, grouped as plain and filled or outline variants of the same picture.
        /// </summary>
        public static class Icons
        {
            /// <summary>
            /// A value must match the resource's key character for character, since these are
            /// compared as plain strings.
            /// </summary>
            public const string Star2FullIcon = "Star2FullIcon";
            public const string Star2HalfIcon = "Star2HalfIcon";
            public const string Star2OutlineIcon = "Star2OutlineIcon";
            public const string StackIcon = "StackIcon";
            public const string YearIcon = "YearIcon";
            public const string YearIconOutline = "YearIconOutline";
            public const string WorldIcon = "WorldIcon";
            public const string WorldFilledIcon = "WorldFilledIcon";
            public const string SwapIcon = "SwapIcon";
            public const string SwapHorizontalIcon = "SwapHorizontalIcon";
            public const string ProfileIcon = "ProfileIcon";
            public const string MutePriceMovementsOutlineIcon = "MutePriceMovementsOutlineIcon";
            public const string MutePriceMovementsIcon = "MutePriceMovementsIcon";
            public const string LibraryIcon = "LibraryIcon";
            public const string BriefCaseIcon = "BriefCaseIcon";
            public const string BriefCaseStackIcon = "BriefCaseStackIcon";
            public const string BriefCaseMenuIcon = "BriefCaseMenuIcon";
            public const string BriefCaseDocumentIcon = "BriefCaseDocumentIcon";
        }
    }
}
