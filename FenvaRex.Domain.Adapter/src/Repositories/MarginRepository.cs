/*
 * Reads the margin of the current user's client account from the margin endpoint and maps the
 * reply to IMargin. The account ID is taken from the user repository on each call rather than
 * fixed at construction, so a change of user is seen on the next request.
 */
using FenvaRex.Domain.Adapter.Extensions;
using FenvaRex.Domain.Exceptions;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using MapsterMapper;
using Newtonsoft.Json;
using NLog;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.FenvaRex.Endpoints.Margin;
using System.Runtime.CompilerServices;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;
using FenvaRex.Domain.Adapter.Service;

namespace FenvaRex.Domain.Adapter.Repositories
{
    /// <summary>
    /// Registered as a single instance sharing the margin endpoint, user repository and mapper.
    /// </summary>
    [SingleInstanceIoCRegistration]
    public class MarginRepository : IMarginRepository
    {
        private readonly IMarginEndpoint _marginEndpoint;
        private readonly IUserRepository _userRepository;
        private readonly IMapper _mapper;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MarginRepository(IMarginEndpoint marginEndpoint, IUserRepository userRepository, IMapper mapper)
        {
            _marginEndpoint = marginEndpoint;
            _userRepository = userRepository;
            // Only dependencies are kept; the constructor makes no calls and loads nothing.
            _mapper = mapper;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task<IMargin> GetClientAccountMargin(CancellationToken token = default)
        {
            // The token is passed through to the endpoint. ConfigureAwait(false) lets the mapping
            // after the await run without returning to the captured context.
            var margins = await _marginEndpoint.GetClientAccountMargin(_userRepository.GetClientAccountId(), token).ConfigureAwait(false);
            // The endpoint's reply is handed to the mapper as it is, with no check on it here.
            return _mapper.Map<IMargin>(margins);
        }
    }

}
