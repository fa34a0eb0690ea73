/*
 * An abstract presentation object built on POBase. Its only constructor takes a profit-and-loss
 * Money value, so every derived type must supply one when it is created.
 */
using FenvaRex.Mobile.Core.Models;
using FenvaRex.Mobile.Core.Models.FormattedText;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Positions.Interfaces;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Collections.Interfaces;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.Base;
using FenvaRex.Mobile.Core.Factories.Other.Interfaces;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.PresentationObjects.Positions
{
    public abstract class PnlClosedTradesPO : POBase 
    {
        /// <summary>
        /// Derived classes chain to this constructor and must pass a Money argument, because no
        /// parameterless constructor is declared.
        /// </summary>
        public PnlClosedTradesPO(Money profitAndLoss)
        {
        }
    }
}
