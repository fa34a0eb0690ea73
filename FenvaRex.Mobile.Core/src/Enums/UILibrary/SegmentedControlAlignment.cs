/*
 * Placement of a segmented control, where Left is the zero default value.
 */
namespace FenvaRex.Mobile.Core.Enums.UILibrary;

public enum SegmentedControlAlignment
{
    Left,
    Right,
    Center
}
