/*
 * Contract for the edit-order view model. It is built from many small property and behaviour
 * interfaces, so code that needs only one of them can take the view model through it. On top of
 * those it adds two members: a way to notify its volatile properties and the order expiry option.
 */
using FenvaRex.Domain.Interfaces.Validators;
using FenvaRex.Mobile.Core.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Trade.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.TradeV2.Interfaces;
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.PresentationObjects.Market;

namespace FenvaRex.Mobile.Core.Options.Interfaces
{
    public interface IEditOrderViewModel : ITransactionConfirmationViewModel, IBasicOrderViewModel, ITransactionLimitOptionsProperties, IBasicOrderInfo,
        IResultsScreenViewModel, IOrderProperties, ITransactionProperties, ITradeValidationProperties, IOrderStateHolder, ITransactionPropertiesWithStopLoss,
        IDirtyStateOwner, IRefreshable, IAdvancedTicketStateHolder, IAssociatedStopLimitHolderProperties
    {
        /// <summary>
        /// Asks the view model to raise change notifications for its volatile properties.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void NotifyVolatileProperties();

        /// <summary>
        /// The expiry option, with order applicability as its expiry type.
        /// </summary>
        IOrderExpirationTypeOption ExpirationTypeOption { [MethodImpl(MethodImplOptions.NoInlining)] get; }
    }
}
