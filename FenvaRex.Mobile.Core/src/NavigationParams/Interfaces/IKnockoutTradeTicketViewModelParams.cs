/*
 * Declares navigation parameters for the knockout trade ticket: the market presentation object,
 * the trade direction and whether that direction is read-only, and an async command for changing
 * the knockout market.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.NavigationParams.Interfaces
{
    public interface IKnockoutTradeTicketViewModelParams
    {
        IMvxAsyncCommand ChangeKnockoutMarketCommand
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
        
        IMarketPO MarketPO
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
        
        Direction Direction
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
        
        bool IsDirectionReadOnly
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
    }
}
