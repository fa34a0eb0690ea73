/*
 * Gives derived theme providers a constructor that keeps a file helper in a field; definitions
 * must be creatable with new, with a struct, convertible theme type.
 */
using SOLRIRO.Common;
using System;
using FenvaRex.Mobile.Core.Enums.Theme;
using FenvaRex.Mobile.Core.Helpers;
using Newtonsoft.Json;

namespace FenvaRex.Mobile.Core.Services
{
    public abstract partial class ThemesResourcesProvider<TThemeDefinition, TTheme> where TThemeDefinition : ThemeDefinitionBase<TTheme>, new() where TTheme : struct, IConvertible
    {
        #region Constructors

        protected ThemesResourcesProvider(IFileHelper fileHelper)
        {
            // The helper is kept exactly as passed in.
            _fileHelper = fileHelper;
        }
        #endregion
    }
}
