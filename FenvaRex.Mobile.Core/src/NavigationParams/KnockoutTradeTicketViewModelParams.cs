/*
 * Carries what a knockout trade ticket opens with: a command to switch the knockout market, the
 * market, the trade direction and whether that direction may be changed. Every value is stored as
 * given, with no null check on the command or the market.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Enums;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.NavigationParams
{
    public class KnockoutTradeTicketViewModelParams : IKnockoutTradeTicketViewModelParams
    {
        /// <summary>
        /// An async MvvmCross command handed in by the caller; this class only passes it through
        /// and never executes it.
        /// </summary>
        private readonly IMvxAsyncCommand _changeKnockoutMarketCommand;
        private readonly IMarketPO _marketPO;
        private readonly Direction _direction;
        private readonly bool _isDirectionReadOnly;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public KnockoutTradeTicketViewModelParams(IMvxAsyncCommand changeKnockoutMarketCommand, IMarketPO marketPO, 
            Direction direction, bool isDirectionReadOnly)
        {
            _changeKnockoutMarketCommand = changeKnockoutMarketCommand;
            _marketPO                    = marketPO;
            _direction                   = direction;
            _isDirectionReadOnly         = isDirectionReadOnly;
        }

        public IMvxAsyncCommand ChangeKnockoutMarketCommand { [MethodImpl(MethodImplOptions.NoInlining)] get => _changeKnockoutMarketCommand; }

        public IMarketPO MarketPO { [MethodImpl(MethodImplOptions.NoInlining)] get => _marketPO; }

        public Direction Direction { [MethodImpl(MethodImplOptions.NoInlining)] get => _direction; }

        public bool IsDirectionReadOnly { [MethodImpl(MethodImplOptions.NoInlining)] get => _isDirectionReadOnly; }
    }
}
