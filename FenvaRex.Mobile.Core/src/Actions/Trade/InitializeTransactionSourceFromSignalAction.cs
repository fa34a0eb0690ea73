/*
 * Points the transaction view model's market data field at the value source named by a smart
 * signal's backend key, then refreshes the editing control once that source is initialized.
 */
using System;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Trade.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.SmartSignals.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Trade
{
    public class InitializeTransactionSourceFromSignalAction : GuardedDataContextAction<ITransactionViewModelBase, ISmartSignalPO>,
        IInitializeTransactionSourceFromSignalAction
    {
        protected override async Task GuardedInvokeAsync(ISmartSignalPO parameter)
        {
            await DataContext.MarketDataField.InitializeValueSourceAsync(parameter.BackendKey);

            DataContext.UpdateEditingControl();
        }
    }
}
