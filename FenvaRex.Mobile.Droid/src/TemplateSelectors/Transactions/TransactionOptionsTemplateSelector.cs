/*
 * Maps eleven transaction option, view model and presentation item types to layouts by exact type,
 * with some types sharing a layout, such as OrderViewModel and OrderDetailsViewModel. The
 * dictionary is created once, and with no default view type any unlisted type makes the base
 * lookup throw.
 */
using System;
using System.Collections.Generic;
using FenvaRex.Mobile.Core.Options;
using FenvaRex.Mobile.Core.PresentationObjects;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Core.ViewModels.Orders;
using FenvaRex.Mobile.Droid.TemplateSelectors.Base;
using SOLRIRO.TradeTicket.Shared.Models;

namespace FenvaRex.Mobile.Droid.TemplateSelectors.Transactions
{
    public class TransactionOptionsTemplateSelector : TemplateSelectorBase
    {
        /// <summary>
        /// Two entries give a literal integer rather than a Resource.Layout field, and
        /// GetItemLayoutId passes that value through unchanged as the layout id.
        /// </summary>
        protected override Dictionary<Type, int> TypeMapping { get; } = new()
        {
            { typeof(StopLossSelectableTransactionOption), Resource.Layout.Layout_TransactionOptionStopLoss },
            { typeof(TakeProfitSelectableTransactionOption), Resource.Layout.Layout_TransactionOptionTakeProfit },
            { typeof(OrderExpirationTypeOption), Resource.Layout.Layout_SelectableTransactionOption },
            { typeof(TradeViewModel), 2131493104 },
            { typeof(OrderViewModel), Resource.Layout.Layout_TransactionOption },
            { typeof(OrderDetailsViewModel), Resource.Layout.Layout_TransactionOption },
            { typeof(EmptyItemPO), Resource.Layout.Layout_Empty_Item },
            { typeof(SimpleTextPO), Resource.Layout.Layout_SimpleText },
            { typeof(DividerItemPO), Resource.Layout.Layout_Divider_Item },
            { typeof(HedgingSelectableTransactionOption), Resource.Layout.Layout_MiniTradeTicket_Transaction_Option},
            { typeof(AutoRolloverSelectableTransactionOption), 2131493106 }
        };
    }
}
