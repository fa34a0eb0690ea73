/*
 * Pairs a text color and an underline color, each a string defaulting to clearColor.
 */
namespace FenvaRex.Mobile.Core.Schemes.SimpleTextField
{
    public class SimpleTextFieldColorScheme
    {
        public string TextColor { get; set; } = "clearColor";

        public string UnderlineColor { get; set; } = "clearColor";
    }
}
