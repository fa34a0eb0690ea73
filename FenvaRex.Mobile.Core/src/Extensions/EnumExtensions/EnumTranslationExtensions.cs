using System;
using FenvaRex.Mobile.Core.Localization;

namespace FenvaRex.Mobile.Core.Extensions.EnumExtensions
{
    public static class EnumTranslationExtensions
    {
        /// <summary>
        /// The app resource "<c>EnumType_Value</c>" (e.g. "SortOrder_Ascending"); the value's own
        /// name when no resource has that key.
        /// </summary>
        public static string GetTranslation(this Enum value)
        {
            if (value == null)
            {
                return string.Empty;
            }

            var key = $"{value.GetType().Name}_{value}";
            var text = AppResources.ResourceManager?.GetString(key, AppResources.Culture);
            return string.IsNullOrEmpty(text) ? value.ToString() : text;
        }
    }
}
