/*
 * Decides whether closing a single position or an aggregate of positions opens a sell trade ticket
 * or the close-position page, and gates the command on closeability, market availability and
 * account type. CanExecute and ExecuteCommandAction both read the user repository on each call, so
 * the outcome follows whoever is logged in at that moment. The trade-ticket path goes through an
 * injected action that shares this command's action source, while the close-page path navigates
 * directly.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Linq;
using FenvaRex.Domain.Adapter.Extensions;
using FenvaRex.Domain.Extensions;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.Aggregates;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Transactions.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Commands.Positions.Interfaces;
using FenvaRex.Mobile.Core.Extensions.Models;
using FenvaRex.Mobile.Core.Extensions.NavigationServiceExtensions;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.NavigationParams;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.Utilities;
using FenvaRex.Mobile.Core.ViewModels.Positions;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;

namespace FenvaRex.Mobile.Core.Commands.Positions;

public class NavigateToClosePositionViewModelCommandBuilder : AsyncGuardedCommandBuilder<IPositionBase>,
    INavigateToClosePositionViewModelCommandBuilder
{
    private readonly IMvxNavigationService _navigationService;
    private readonly INavigateToTradeTicketAction _navigateToTradeTicketAction;
    private readonly IUserRepository _userRepository;

    public NavigateToClosePositionViewModelCommandBuilder(
        IMvxMessenger messenger,
        IExceptionGuard exceptionGuard,
        IMvxNavigationService navigationService,
        INavigateToTradeTicketAction navigateToTradeTicketAction,
        IUserRepository userRepository)
    {
        _navigationService = navigationService;
        _navigateToTradeTicketAction = navigateToTradeTicketAction;
        _userRepository = userRepository;
        // Messenger and ExceptionGuard are inherited members, so they are assigned here rather
        // than passed to a base constructor.
        Messenger = messenger;
        ExceptionGuard = exceptionGuard;
    }

    protected override bool ShouldNotifyAboutLongOperation => false;

    protected override void OnActionSourceAttached(ActionSource actionSource)
    {
        base.OnActionSourceAttached(actionSource);
        // Gives the trade-ticket action the same action source, so navigation started there
        // carries this command's source.
        _navigateToTradeTicketAction.AttachActionSource(actionSource);
    }

    protected override async Task ExecuteCommandAction(IPositionBase item, CancellationToken cancellationToken = default)
    {
        // Cash-equity users, and crypto users on a crypto market, get a sell ticket; everyone else
        // gets the close-position page.
        if (ShouldNavigateToTradeTicket(item))
            await NavigateToTradeTicket(item);
        else
            await NavigateToClosePositionPage(item);
    }

    protected override bool CanExecute(IPositionBase parameter)
    {
        // A single position must be closeable and on a market open for amending, an aggregate only
        // needs its market to be open, and any other type yields false.
        var isCloseableOrTradeTicketAvailable = parameter switch
        {
            IPosition p => p.IsCloseable && p.Market.IsAvailableForPositionsAmending(),
            IPositionsAggregate pa => pa.Market.IsAvailableForPositionsAmending(),
            _ => false
        };

        // A logged-in cash-equity user passes even when the position check fails, matching
        // ShouldNavigateToTradeTicket, which sends that user to the ticket; for example,
        // IsCloseable false still returns true once the base check passes.
        return base.CanExecute(parameter) && (isCloseableOrTradeTicketAvailable || _userRepository.IsCashEquityUserLoggedIn());
    }

    private async Task NavigateToTradeTicket(IPositionBase item)
    {
        // Uses the full held quantity, so a position of 10 opens a Sell ticket for 10; any other
        // type falls back to zero.
        var quantity = item switch
        {
            IPosition p => p.Quantity.Value,
            IPositionsAggregate pa => pa.Quantity.Value,
            _ => decimal.Zero
        };

        var navigateToTradeTicketParams = new NavigateToTradeTicketParams(
            MapToMarket(item).Id,
            FenvaRex.Domain.Enums.Direction.Sell,
            quantity);
        
        await _navigateToTradeTicketAction.ExecuteGuarded(navigateToTradeTicketParams);
    }

    private Task NavigateToClosePositionPage(IPositionBase item)
    {
        // A single position becomes a one-element list holding its OrderId. An aggregate passes
        // every contained id and the market of its first position, so it needs at least one
        // position, because First throws on an empty sequence.
        var navigationParams = item switch
        {
            IPosition p => new ClosePositionsPrepareParams(
                new List<long> { p.OrderId },
                p.Market),
            IPositionsAggregate pa => new ClosePositionsPrepareParams(
                pa.Positions.GetIds(),
                pa.Positions.First().Market),
            _ => null
        };

        // When no parameters were built, nothing is navigated and an already completed task is
        // returned.
        return navigationParams is null
            ? Task.CompletedTask
            : _navigationService.Navigate<ClosePositionViewModel, IClosePositionsPrepareParams>(
                navigationParams, InvocationOrigin, default);
    }

    private bool ShouldNavigateToTradeTicket(IPositionBase item)
    {
        return _userRepository.IsCashEquityUserLoggedIn() || IsCryptoMarketSelected(item);
    }

    private bool IsCryptoMarketSelected(IPositionBase item)
    {
        return _userRepository.IsCryptoUserLoggedIn() && MapToMarket(item).IsCryptoMarket();
    }

    private IMarket MapToMarket(IPositionBase item)
    {
        // Maps only the two position shapes; the switch has no discard arm.
        return item switch
        {
            IPosition p => p.Market,
            IPositionsAggregate pa => pa.Market,
        };
    }
}
