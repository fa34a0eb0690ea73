/*
 * Same signature as ILocalizedFormattedTextServiceBase but a separate interface, so one type can
 * implement either or both.
 */
using System.Collections.Generic;
using FenvaRex.Mobile.Core.Models.FormattedText.Interfaces;

namespace FenvaRex.Mobile.Core.Services.LocalizedFormattedText.Base.Interfaces
{
    public interface ILocalizedFormattedTextServiceV2Base<in TParam>
    {
        IList<IStyledTextBase> GetStyledTextsOfResourceText(string text, TParam param);
    }
}
