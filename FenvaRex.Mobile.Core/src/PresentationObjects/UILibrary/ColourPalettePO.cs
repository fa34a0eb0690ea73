/*
 * Immutable entry in a colour palette: a display title, a colour key and its hex value, all fixed
 * by the constructor and exposed read-only.
 */
namespace FenvaRex.Mobile.Core.PresentationObjects.UILibrary
{
    using System.Diagnostics;
    using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;

    /// <summary>
    /// The debugger shows all three values, so entries can be told apart when inspecting a list of
    /// them.
    /// </summary>
    [DebuggerDisplay("Title: {Title} ColourCodeKey: {ColourKey} ColourHexValue:{ColourHexValue}")]
    public class ColourPalettePO : POBase
    {
        #region Fields

        private readonly string _title;
        private readonly string _colourKey;
        private readonly string _colourHexValue;

        #endregion

        #region Constructors

        public ColourPalettePO(string title, string colourKey, string colourHexValue)
        {
            _title = title;
            _colourKey = colourKey;
            _colourHexValue = colourHexValue;
        }

        #endregion

        #region Properties

        public string Title => _title;

        public string ColourKey => _colourKey;

        public string ColourHexValue => _colourHexValue;

        #endregion
    }
}
