using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.Models.FormattedText;
namespace FenvaRex.Mobile.Core.Factories.Other;

/// <summary>
/// Factory for creating styled images that will be used as UI labels components.
/// </summary>
public static class StyledImageFactory
{
    /// <summary>
    /// Creates styled image by applying particular style and additional payload.
    /// </summary>
    /// <param name="imageName">Name of the image.</param>
    /// <param name="style">Style that should be applied on this image.</param>
    /// <param name="state">Additional state for this image.</param>
    /// <typeparam name="TState">Type of the <see cref="state"/>.</typeparam>
    /// <returns>Configured styled image based on the parameters.</returns>
    public static StyledImage<TState> Create<TState>(string imageName, LabelStyle style, TState state)
    {
        // A thin wrapper so callers build images the same way as styled texts; the state is stored
        // as given, without checks.
        return new StyledImage<TState>(imageName, style, state);
    }
}
