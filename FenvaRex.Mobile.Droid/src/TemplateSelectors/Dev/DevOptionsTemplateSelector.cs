/*
 * Maps selectable and clickable dev option items to their layouts; the mapping is rebuilt on every
 * access, and any other item type throws because no default view type is set.
 */
using System;
using System.Collections.Generic;
using FenvaRex.Mobile.Core.PresentationObjects.Dev;
using FenvaRex.Mobile.Droid.TemplateSelectors.Base;

namespace FenvaRex.Mobile.Droid.TemplateSelectors.Dev
{
    public class DevOptionsTemplateSelector : TemplateSelectorBase
    {
        protected override Dictionary<Type, int> TypeMapping => new()
        {
                {typeof(SelectableDevOptionPO), Resource.Layout.Layout_Selectable_Option},
                {typeof(ClickableDevOptionPO), Resource.Layout.Layout_Clickable_Default_Option}
        };
    }
}
