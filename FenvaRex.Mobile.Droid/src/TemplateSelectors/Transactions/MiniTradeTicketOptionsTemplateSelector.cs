/*
 * Chooses layouts for mini trade ticket rows: unselected selectable transaction options always get
 * the default transaction option layout, and everything else goes through the type mapping.
 * Because DefaultItemViewType is set, types missing from the mapping also get that default instead
 * of throwing.
 */
using System;
using System.Collections.Generic;
using FenvaRex.Mobile.Core.Options.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Orders;
using FenvaRex.Mobile.Core.PresentationObjects.Positions;
using FenvaRex.Mobile.Core.PresentationObjects.Trade;
using FenvaRex.Mobile.Droid.TemplateSelectors.Base;

namespace FenvaRex.Mobile.Droid.TemplateSelectors.Transactions
{
    public class MiniTradeTicketOptionsTemplateSelector : TemplateSelectorBase
    {
        protected override int DefaultItemViewType => Resource.Layout.Layout_MiniTradeTicket_Transaction_Option;

        public override int GetItemViewType(object forItemObject)
        {
            // A selected option of a mapped type gets its mapped layout, while an unmapped type
            // ends at the default whether it is selected or not.
            if (!ShouldDisplayDefaultView(forItemObject))
            {
                return base.GetItemViewType(forItemObject);
            }
            return DefaultItemViewType;
        }

        private static bool ShouldDisplayDefaultView(object option)
        {
            return option is ISelectableTransactionOption selectableOption && !selectableOption.Selected;
        }

        /// <summary>
        /// Built once as an auto-property initialiser, unlike the expression-bodied mappings that
        /// build a new dictionary on each access.
        /// </summary>
        protected override Dictionary<Type, int> TypeMapping { get; } = new()
        {
            { typeof(OrderConfirmationInfoPO), Resource.Layout.Layout_SimpleTextInfo },
            { typeof(TradeConfirmationInfoPO), Resource.Layout.Layout_SimpleTextInfo },
            { typeof(FullyOrPartialClosedTradeInfoPO), Resource.Layout.Layout_InputFieldInfo }
        };
    }
}
