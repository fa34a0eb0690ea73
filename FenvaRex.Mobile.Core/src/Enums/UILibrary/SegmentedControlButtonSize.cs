namespace FenvaRex.Mobile.Core.Enums.UILibrary;

/// <summary>
/// Specifies segmented buttons' size.
/// </summary>
public enum SegmentedControlButtonSize
{
    /// <summary>
    /// All the demanded space is divided equally between the segmented buttons.
    /// </summary>
    Equal,

    /// <summary>
    /// The buttons are sized based on the content text width.
    /// </summary>
    TextBased
}
