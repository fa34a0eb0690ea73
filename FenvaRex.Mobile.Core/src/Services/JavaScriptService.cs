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
    
        /// <summary>
        /// Wraps the script so it runs once the document is ready: the script replaces the token of
        /// the OnReady template.
        /// </summary>
        public string OnReady(string script)
        {
            var template = _cachedFileHelper.ReadFile(ScriptFileNames.OnReady, ResourcePath) ?? string.Empty;
            return template.Replace(Token, script ?? string.Empty);
        }

        /// <summary>
        /// A script adding the css as a style element to the page head, then running the callback
        /// script (if any). The css goes in as a JavaScript string literal.
        /// </summary>
        public string InjectCss(string css, string callback)
        {
            var template = _cachedFileHelper.ReadFile(ScriptFileNames.AddCss, ResourcePath) ?? string.Empty;
            return template
                .Replace(Token, ToJavaScriptStringLiteral(css ?? string.Empty))
                .Replace(CallbackToken, callback ?? string.Empty);
        }

        private const string CallbackToken = "//SOLRIRO-CALLBACK//";

        private static string ToJavaScriptStringLiteral(string value)
        {
            var builder = new System.Text.StringBuilder("'");
            foreach (var c in value)
            {
                switch (c)
                {
                    case '\\': builder.Append("\\\\"); break;
                    case '\'': builder.Append("\\'"); break;
                    case '\n': builder.Append("\\n"); break;
                    case '\r': builder.Append("\\r"); break;
                    case '\t': builder.Append("\\t"); break;
                    default: builder.Append(c); break;
                }
            }

            return builder.Append('\'').ToString();
        }
}
}
