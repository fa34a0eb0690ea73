/*
 * Builds CSS text from a stylesheet that is read through the cached file helper, with the colour
 * placeholders filled in.
 */
using FenvaRex.Mobile.Core.Helpers;
using FenvaRex.Mobile.Core.Services.Interfaces;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.Core.Services
{
    [SingleInstanceIoCRegistration]
    public class CssService : ICssService
    {
        /// <summary>
        /// Passed as the location argument of ReadFile, next to the file name.
        /// </summary>
        private const string ResourcePath = "FenvaRex.Mobile.Core.Resources.CssFiles.";

        private readonly ICachedFileHelper _cachedFileHelper;

        public CssService(ICachedFileHelper cachedFileHelper)
        {
            _cachedFileHelper = cachedFileHelper;
        }

        private static class CssFileNames
        {
            public const string AdjustBodyColor = "AdjustBodyColor.css";
        }
    
        /// <summary>
        /// The AdjustBodyColor stylesheet with its $background$ and $foreground$ placeholders
        /// replaced by the given CSS colours.
        /// </summary>
        public string SetBodyColor(string background, string foreground)
        {
            // A null read becomes an empty string, so a missing stylesheet gives an empty result.
            // Replace swaps every occurrence, and a null colour just removes its placeholder: for
            // example, a null foreground turns "color:$foreground$" into "color:".
            var css = _cachedFileHelper.ReadFile(CssFileNames.AdjustBodyColor, ResourcePath) ?? string.Empty;
            return css
                .Replace("$background$", background ?? string.Empty)
                .Replace("$foreground$", foreground ?? string.Empty);
        }
}
}
