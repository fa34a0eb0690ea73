/*
 * Gathers what is known about a market's open positions into one presentation object that
 * consumers read through IAssociatedPositionsPO. Every value is supplied from outside: each
 * property stores exactly what it is given, with no checks or derived values. Nothing keeps the
 * flags, quantity, price and holder consistent with each other, so whoever sets them owns that
 * agreement.
 */
using FenvaRex.Mobile.Core.Models.FormattedText;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Positions.Interfaces;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.Base;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;

namespace FenvaRex.Mobile.Core.PresentationObjects.Positions
{
    /// <summary>
    /// Summary of open positions linked to a market: quantity, weighted opening price, direction
    /// and stop/limit holder. Values are pushed in through write-only setters.
    /// </summary>
    public partial class AssociatedPositionsPO : POBase, IAssociatedPositionsPO
    {
        /// <summary>
        /// Reference-typed values stay null until first assigned, so readers of the quantity, price
        /// and holder must handle null.
        /// </summary>
        private IFormattedDecimal _associatedQuantity;
        private IFormattedDecimal _associatedWeightedOpeningPrice;
        private Direction _directionForNfaUser;
        /// <summary>
        /// Both flags start false and are set independently of the quantity.
        /// </summary>
        private bool _hasOpenedPositionsForMarket;
        private bool _hasMoreThanOnePosition;
        private ITransactionResultBase _associatedStopLimitHolder;

        public AssociatedPositionPO SelectedPosition { get; set; }

        /// <summary>
        /// NoInlining keeps each accessor a separate method call instead of letting the JIT inline
        /// it.
        /// </summary>
        public IFormattedDecimal AssociatedQuantity { [MethodImpl(MethodImplOptions.NoInlining)] get => _associatedQuantity; [MethodImpl(MethodImplOptions.NoInlining)] set => _associatedQuantity = value; }

        public IFormattedDecimal AssociatedWeightedOpeningPrice { [MethodImpl(MethodImplOptions.NoInlining)] get => _associatedWeightedOpeningPrice; [MethodImpl(MethodImplOptions.NoInlining)] set => _associatedWeightedOpeningPrice = value; }

        /// <summary>
        /// Get-only with no setter, so it can be assigned only in a constructor or initializer, and
        /// assigning AssociatedQuantity does not refresh it.
        /// </summary>
        public FormattedText AssociatedQuantityFormatted { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// The direction is set separately for NFA users, and it is kept apart from the quantity.
        /// </summary>
        public Direction DirectionForNfaUser { [MethodImpl(MethodImplOptions.NoInlining)] get => _directionForNfaUser; [MethodImpl(MethodImplOptions.NoInlining)] set => _directionForNfaUser = value; }

        public bool HasOpenedPositionsForMarket { [MethodImpl(MethodImplOptions.NoInlining)] get => _hasOpenedPositionsForMarket; [MethodImpl(MethodImplOptions.NoInlining)] set => _hasOpenedPositionsForMarket = value; }

        public bool HasMoreThanOnePosition { [MethodImpl(MethodImplOptions.NoInlining)] get => _hasMoreThanOnePosition; [MethodImpl(MethodImplOptions.NoInlining)] set => _hasMoreThanOnePosition = value; }

        public ITransactionResultBase AssociatedStopLimitHolder { [MethodImpl(MethodImplOptions.NoInlining)] get => _associatedStopLimitHolder; [MethodImpl(MethodImplOptions.NoInlining)] set => _associatedStopLimitHolder = value; }
    }
}
