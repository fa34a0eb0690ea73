/*
 * Declares a factory with three ways to build INfaUserTransactionProperties: from explicit trade
 * inputs, from a trade-confirmation view model, or from a position-details view model.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Interfaces.Validators;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Trade.Interfaces;

namespace FenvaRex.Mobile.Core.Factories.Transactions.Interfaces
{
    public interface INfaUserTransactionPropertiesFactory
    {
        /// <summary>
        /// In this overload the market, direction, hedge flag, market precision and position are
        /// all passed in directly rather than taken from a view model.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        INfaUserTransactionProperties Create(IMarket market, 
            Direction direction, 
            bool isHedgeSelected, 
            int marketPrecision, 
            IPosition position);
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        INfaUserTransactionProperties Create(ITradeConfirmationViewModel viewModel);
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        INfaUserTransactionProperties Create(IPositionDetailsViewModel viewModel);
    }
}
