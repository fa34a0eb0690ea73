/*
 * Maps each item's exact runtime type to a layout id through the subclass's TypeMapping, and
 * GetItemLayoutId returns the view type unchanged, so the view type is the layout id. An unmapped
 * type gets DefaultItemViewType, or, while that stays int.MinValue, the dictionary indexer throws
 * KeyNotFoundException.
 */
using System;
using System.Collections.Generic;
using MvvmCross.DroidX.RecyclerView.ItemTemplates;

namespace FenvaRex.Mobile.Droid.TemplateSelectors.Base
{
    public abstract class TemplateSelectorBase : IMvxTemplateSelector
    {
        public int ItemTemplateId { get; set; }

        public virtual int GetItemViewType(object forItemObject)
        {
            return TypeMapping.TryGetValue(forItemObject.GetType(), out var resourceId) 
                ? resourceId 
                : DefaultItemViewType == int.MinValue 
                    ? TypeMapping[forItemObject.GetType()] 
                    : DefaultItemViewType;
        }

        public int GetItemLayoutId(int fromViewType)
        {
            return fromViewType;
        }

        protected abstract Dictionary<Type, int> TypeMapping { get; }
        protected virtual int DefaultItemViewType { get; } = int.MinValue;
    }
}
