namespace FenvaRex.Mobile.Core.Themes.ColorDefinitions
{
    /// <summary>
    /// A colour of the theme by name, or none (the label keeps its style's colour).
    /// </summary>
    public sealed record NullableColor(string Name)
    {
        public static readonly NullableColor Green = new("green");
    }
}
