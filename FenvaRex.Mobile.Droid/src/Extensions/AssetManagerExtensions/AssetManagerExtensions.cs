using Android.Content.Res;
using Android.Graphics;

namespace FenvaRex.Mobile.Droid.Extensions.AssetManagerExtensions;

public static class AssetManagerExtensions
{
    private const string FontsDirectory = "Fonts";
    private const string DormetixDirectory = "Dormetix";
    private const string FontExtension = ".ttf";

    /// <summary>
    /// Loads assets/Fonts/Dormetix/&lt;font&gt;.ttf. The name must not include the extension, e.g.
    /// "Bold" resolves to Fonts/Dormetix/Bold.ttf.
    /// </summary>
    public static Typeface? CreateTypeface(this AssetManager assetManager, string font)
    {
        string fontFile = font + FontExtension;
        string fontPath = Path.Combine(FontsDirectory, DormetixDirectory, fontFile);

        return Typeface.CreateFromAsset(assetManager, fontPath);
    }
}
