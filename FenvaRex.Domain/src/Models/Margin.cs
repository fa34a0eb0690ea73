/*
 * Margin is the account margin figures kept as a subscription. It derives from
 * Subscription<IMargin, ClientAccountMarginChange>, and its LastValue is of type
 * ClientAccountMarginChange. Cash, equity, tradeable funds, trading resource, margin requirement
 * and value, open trade equity, and crypto value and P&L are Money. The margin indicator and
 * pending funds are plain decimals.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Subscriptions.Base;

namespace FenvaRex.Domain.Models
{
    internal class Margin : Subscription<IMargin, ClientAccountMarginChange>, IMargin
    {
        /// <summary>
        /// Because this event is declared with new, it hides the base PropertyChanged. Handlers
        /// added through a Margin-typed reference reach these accessors, while handlers added
        /// through a base-typed reference reach the base event.
        /// </summary>
        public new event PropertyChangedEventHandler PropertyChanged
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add { }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove { }
        }

        /// <summary>
        /// The new modifier hides the base IsInitialized. Only a setter is declared here, so an
        /// assignment through a Margin reference reaches this accessor and not the base one.
        /// </summary>
        public new bool IsInitialized
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        public Money Cash
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        public decimal MarginIndicator
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        public Money NetEquity
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        public Money TradeableFunds
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        public decimal PendingFunds
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        public Money TradingResource
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        public Money TotalMarginRequirement
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        public Money MarginValue
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        public Money OpenTradeEquity
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        public Money CryptoValue
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        public Money CryptoPnl 
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// This overrides only the setter. Reads still go through the base getter, and only this
        /// class and its subclasses may assign.
        /// </summary>
        public override ClientAccountMarginChange LastValue
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            protected set { }
        }

        /// <summary>
        /// Because of CallerMemberName, a call from a property setter that leaves out the argument
        /// receives that property's name. The method is virtual, so a subclass can replace it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
        }
    }
}
