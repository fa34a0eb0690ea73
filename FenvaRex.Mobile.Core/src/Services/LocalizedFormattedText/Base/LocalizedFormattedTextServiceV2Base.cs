/*
 * Holds what second-generation formatted-text services share: the localization provider, an
 * overridable default label style, and a lookup from style names to LabelStyle values that goes
 * with the ":style:" marker constant.
 */
using System.Collections.Generic;
using System.Linq;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Models.FormattedText;
using FenvaRex.Mobile.Core.Models.FormattedText.Interfaces;
using FenvaRex.Mobile.Core.Services.LocalizedFormattedText.Base.Interfaces;

namespace FenvaRex.Mobile.Core.Services.LocalizedFormattedText.Base
{
    public abstract partial class LocalizedFormattedTextServiceV2Base<TParam> : ILocalizedFormattedTextServiceV2Base<TParam>
    {
        private const string StyleStartBoundary = ":style:";
        private readonly ILocalizationProvider _localizationProvider;
        private readonly Dictionary<string, LabelStyle> _styles;

        protected abstract bool TryGetStyledTextFromTextPartKey(List<IStyledTextBase> styledTexts,
            string textPartKey, TParam param);

        protected LocalizedFormattedTextServiceV2Base(ILocalizationProvider localizationProvider)
        {
            _localizationProvider = localizationProvider;
            // Keys are the enum member names as ToString gives them, compared case-sensitively by
            // the default comparer, so a style name must match its member's spelling exactly.
            _styles = System.Enum.GetValues<LabelStyle>().ToDictionary(style => style.ToString());
        }

        protected ILocalizationProvider LocalizationProvider => _localizationProvider;

        /// <summary>
        /// Derived services may override this; it stays Secondary unless they do.
        /// </summary>
        protected virtual LabelStyle DefaultLabelStyle => LabelStyle.Secondary;
        /// <summary>
        /// Maps style names from the ":style:" markers to label styles (each label style by its name).
        /// </summary>
        protected Dictionary<string, LabelStyle> Styles => _styles;
    }
}
