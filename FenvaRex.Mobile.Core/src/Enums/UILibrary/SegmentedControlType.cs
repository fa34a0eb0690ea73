/*
 * Visual variants of segmented controls, where Standard is the zero default.
 */
namespace FenvaRex.Mobile.Core.Enums.UILibrary;

public enum SegmentedControlType
{
    Standard,
    Slim,
    SlimRight,
    MiniTrade
}
