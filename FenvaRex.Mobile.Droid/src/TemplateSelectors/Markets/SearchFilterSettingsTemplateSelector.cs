/*
 * Maps three search filter item types to layouts; BackPO and SearchMarketsLabelPO share the back
 * item layout, and unlisted types throw in the base lookup since no default is set.
 */
using System;
using System.Collections.Generic;
using FenvaRex.Mobile.Core.PresentationObjects;
using FenvaRex.Mobile.Droid.TemplateSelectors.Base;
using SOLRIRO.Markets.Application.PresentationObjects;

namespace FenvaRex.Mobile.Droid.TemplateSelectors.Markets
{
    public class SearchFilterSettingsTemplateSelector : TemplateSelectorBase
    {
        protected override Dictionary<Type, int> TypeMapping => new()
        {
            {typeof(BackPO), Resource.Layout.Layout_Back_Item},
            { typeof(SearchFilterSettingPO), Resource.Layout.Layout_SearchFilterSetting },
            {typeof(SearchMarketsLabelPO), Resource.Layout.Layout_Back_Item}
        };
    }
}
