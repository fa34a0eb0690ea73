using FenvaRex.Mobile.Core.Helpers;
using SOLRIRO.FenvaRex.Common;
using FenvaRex.Mobile.Core.Services.Interfaces;

namespace FenvaRex.Mobile.Core.Services
{
    [SingleInstanceIoCRegistration(false)]
    public partial class JavaScriptService : IJavaScriptService
    {
        #region Private Constant Fields Declaration

        /// <summary>
        /// Marker string used by the script-handling members of this partial class.
        /// </summary>
        private const string Token = "//SOLRIRO-TOKEN//";
        /// <summary>
        /// Prefix for embedded resource names; a file name from ScriptFileNames is appended.
        /// </summary>
        private const string ResourcePath = "FenvaRex.Mobile.Core.Resources.JavaScriptFiles.";

        #endregion

        #region Instance Variables Declaration

        private readonly ICachedFileHelper _cachedFileHelper;

        #endregion

        #region Constructor
        public JavaScriptService(ICachedFileHelper cachedFileHelper)
        {
            _cachedFileHelper = cachedFileHelper;
        }

        #endregion

        private static class ScriptFileNames
        {
            #region Public Constant Fields Declaration

            public const string OnReady = "OnReady.js";
            public const string AddCss = "AddCss.js";

            #endregion
        }
    }
}
