/*
 * Splits a resource text into a list of styled text parts, guided by a parameter of type TParam;
 * TParam is contravariant (in).
 */
using System.Collections.Generic;
using FenvaRex.Mobile.Core.Models.FormattedText.Interfaces;

namespace FenvaRex.Mobile.Core.Services.LocalizedFormattedText.Base.Interfaces
{
    public interface ILocalizedFormattedTextServiceBase<in TParam>
    {
        IList<IStyledTextBase> GetStyledTextsOfResourceText(string text, TParam param);
    }
}
