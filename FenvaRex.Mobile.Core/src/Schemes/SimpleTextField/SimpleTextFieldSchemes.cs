/*
 * Provides the Normal text field preset, a get-only static property built once, so every read
 * returns the same object. It sets no colour-state map, so IsColorStateSupported is false for it.
 */
namespace FenvaRex.Mobile.Core.Schemes.SimpleTextField;

public static class SimpleTextFieldSchemes
{
    public static SimpleTextFieldScheme Normal { get; } = new SimpleTextFieldScheme
    {
        Font = "Dormetix-Regular",
        FontSize = 16,
        TextColor = "highEmphasisTextColor",
        UnderlineColor = "highEmphasisTextColor"
    };
}
