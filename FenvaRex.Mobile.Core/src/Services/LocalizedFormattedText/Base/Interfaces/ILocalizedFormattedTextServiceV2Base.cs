using System.Collections.Generic;

using FenvaRex.Mobile.Core.Models.FormattedText.Interfaces;

namespace FenvaRex.Mobile.Core.Services.LocalizedFormattedText.Base.Interfaces
{
    /// <summary>
    /// This is the version 2 of the <see cref="ILocalizedFormattedTextServiceBase{TParam}"/>.
    /// </summary>
    /// <typeparam name="TParam">Any params needed to localize the text.</typeparam>
    public interface ILocalizedFormattedTextServiceV2Base<in TParam>
    {
        /// <summary>
        /// Transforms a resource original text into <see cref="IList{IStyledTextBase}"/>.
        /// </summary>
        /// <param name="text">The original resource text that needs to be transformed.</param>
        /// <param name="param">The resource text that needs to be formatted.</param>
        /// <returns>A list of <see cref="IStyledTextBase"/> containing the <paramref name="param"/> text splitted with styles.</returns>
        IList<IStyledTextBase> GetStyledTextsOfResourceText(string text, TParam param);
    }
}
