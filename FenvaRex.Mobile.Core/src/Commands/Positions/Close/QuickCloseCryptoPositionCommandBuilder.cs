/*
 * Quick close for crypto positions does not send a close request. It runs the shared quick-close
 * steps and then opens a trade ticket prefilled to reverse the selected position. Attaching a
 * source opens position origins for four position sources, and the position screen and position
 * details screen are accepted as origins with no extra transactions. On run, the ticket action
 * takes its source and origin from the route, then is executed guarded with the position's market,
 * opposite direction and quantity.
 */
using FenvaRex.Domain.Extensions;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Actions.Transactions.Interfaces;
using FenvaRex.Mobile.Core.Actions.Transactions.Responses;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Commands.Positions.Close.Base;
using FenvaRex.Mobile.Core.Commands.Positions.Close.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.NavigationParams;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Positions.Interfaces;
using FenvaRex.Mobile.Core.Services.PerformanceKPI.Interfaces;
using MvvmCross.Plugin.Messenger;
using System;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using static FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums.ActionSource;
using SOLRIRO.Common;

namespace FenvaRex.Mobile.Core.Commands.Positions.Close
{
    public partial class QuickCloseCryptoPositionCommandBuilder
        : QuickClosePositionCommandBuilderBase, IQuickCloseCryptoPositionCommandBuilder
    {
        private readonly INavigateToTradeTicketAction _navigateToTradeTicketAction;

        /// <summary>
        /// Closing, active, related and history positions open the position origins; any other
        /// source, such as rollover, goes to the base class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnActionSourceAttached(ActionSource actionSource)
        {
            switch (actionSource)
            {
                case ClosingPosition:
                case ActivePosition:
                case RelatedPosition:
                case HistoryPosition:
                    AllowPositionInvocationOrigin();
                    break;

                default:
                    base.OnActionSourceAttached(actionSource);
                    break;
            }
        }

        /// <summary>
        /// Both listed origins are taken as they are, adding no transactions; other origins are
        /// left to the base class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnInvocationOriginAttached(InvocationOrigin invocationOrigin)
        {
            switch (invocationOrigin)
            {
                case InvocationOrigin.PositionScreen:
                case InvocationOrigin.PositionDetailsScreen:
                    break;

                default:
                    base.OnInvocationOriginAttached(invocationOrigin);
                    break;

            }
        }

        /// <summary>
        /// The parameter must be a position presentation object, since the direct cast below throws
        /// for any other IPOBase.
        /// </summary>
        protected override async Task ExecuteCommandAction(IPOBase parameter, CancellationToken cancellationToken = default)
        {
            // The shared quick-close steps in the base run first and finish before navigation
            // starts.
            await base.FireAsync(parameter, cancellationToken);

            // Source and origin come from the route rather than from this builder's own attached
            // values.
            _navigateToTradeTicketAction.AttachActionSource(Route.ActionSource);
            _navigateToTradeTicketAction.AttachInvocationOrigin(Route.InvocationOrigin);

            // The ticket opens on the row's market on the side that closes the position, at its quantity, so the
            // user finishes the close on the ticket.
            var position = ((IPositionPO)parameter).Position;
            await _navigateToTradeTicketAction.ExecuteGuarded(

                new NavigateToTradeTicketParams(position.Market, position.Direction.ToOppositeDirection(), position.Quantity.Value),
                cancellationToken);
        }
    }
}
