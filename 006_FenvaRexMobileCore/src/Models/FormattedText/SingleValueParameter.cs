using System;
using FenvaRex.Mobile.Core.Enums.FormattedText;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using Newtonsoft.Json;

namespace FenvaRex.Mobile.Core.Models.FormattedText
{
    /// <summary>
    /// Settings for one formatted text value. The state manager type is read from a string by a
    /// custom converter.
    /// </summary>
    public class SingleValueParameter
    {
        private Type _stateManagerType;
        private int? _styledTextIndex;
        private StyledProperty _styledPropertyKey;
        private LabelStyle? _labelStyle;

        [JsonConverter(typeof(StateManagerStringToTypeConverter))] public Type StateManagerType
        {
            set => _stateManagerType = value;
        }

        /// <summary>
        /// Null means no styled text index was given.
        /// </summary>
        public int? StyledTextIndex
        {
            set => _styledTextIndex = value;
        }

        public StyledProperty StyledPropertyKey
        {
            set => _styledPropertyKey = value;
        }

        public LabelStyle? LabelStyle
        {
            set => _labelStyle = value;
        }
    }
}
