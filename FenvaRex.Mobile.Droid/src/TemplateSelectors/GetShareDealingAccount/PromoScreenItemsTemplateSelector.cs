/*
 * Maps the five promo screen item types to their layouts by exact type; TypeMapping builds a new
 * dictionary on each access, and an item of any other type makes the base lookup throw.
 */
using System;
using System.Collections.Generic;
using FenvaRex.Mobile.Core.PresentationObjects.PromoScreen;
using FenvaRex.Mobile.Droid.TemplateSelectors.Base;

namespace FenvaRex.Mobile.Droid.TemplateSelectors.GetShareDealingAccount
{
    public class PromoScreenItemsTemplateSelector : TemplateSelectorBase
    {
        protected override Dictionary<Type, int> TypeMapping => new()
        {
            {typeof(SectionHeaderPO), Resource.Layout.Layout_SectionHeader},
            {typeof(BulletItemPO), Resource.Layout.Layout_BulletItem},
            {typeof(LastItemPO), Resource.Layout.Layout_PromoScreen_LastItem},
            {typeof(ReadMorePO), Resource.Layout.Layout_ReadMore},
            {typeof(DisclaimerItemPO), Resource.Layout.Layout_DisclaimerItem}
        };
    }
}
