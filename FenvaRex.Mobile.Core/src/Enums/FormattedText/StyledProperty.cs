/*
 * Names the formatted-text attributes that can be styled: rotation, color, size, type.
 */
namespace FenvaRex.Mobile.Core.Enums.FormattedText;

public enum StyledProperty
{
    Rotation,
    ForegroundColor,
    FontSize,
    TextType
}
