/*
 * Holds one formatting parameter read through Json.NET: a state manager type, an optional styled
 * text index, a styled property key and an optional label style.
 */
using System;
using FenvaRex.Mobile.Core.Enums.FormattedText;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using Newtonsoft.Json;

namespace FenvaRex.Mobile.Core.Models.FormattedText
{
    public class SingleValueParameter
    {
        private Type _stateManagerType;
        /// <summary>
        /// Stays null when no index is given, as does the label style below.
        /// </summary>
        private int? _styledTextIndex;
        private StyledProperty _styledPropertyKey;
        private LabelStyle? _labelStyle;

        /// <summary>
        /// Json.NET reads and writes this property through StateManagerStringToTypeConverter
        /// instead of its default handling of Type values.
        /// </summary>
        [JsonConverter(typeof(StateManagerStringToTypeConverter))] public Type StateManagerType
        {
            get => _stateManagerType;
            set => _stateManagerType = value;
        }

        public int? StyledTextIndex
        {
            get => _styledTextIndex;
            set => _styledTextIndex = value;
        }

        public StyledProperty StyledPropertyKey
        {
            get => _styledPropertyKey;
            set => _styledPropertyKey = value;
        }

        public LabelStyle? LabelStyle
        {
            get => _labelStyle;
            set => _labelStyle = value;
        }
    }
}
