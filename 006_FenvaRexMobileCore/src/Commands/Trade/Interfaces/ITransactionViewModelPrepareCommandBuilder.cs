using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Exceptions;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using Mapster;
using MvvmCross.ViewModels;
using System.Diagnostics.CodeAnalysis;

namespace FenvaRex.Mobile.Core.Commands.Trade.Interfaces
{
    /// <summary>
    /// Builds the command of TransactionViewModelPrepareCommandBuilder.
    /// </summary>
    public interface ITransactionViewModelPrepareCommandBuilder : IAsyncGuardedDataContextCommandBuilder<ITradeTicketViewModelBase, IMarket>
    {
    }
}
