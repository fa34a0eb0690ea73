/*
 * Fetches AML messages as a list, asynchronously; the cancellation token is optional and defaults
 * to none.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Domain.Adapter.Repositories.Interfaces
{
    public interface IAmlMessagesRepository
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<IList<IAmlMessage>> GetAmlMessages(CancellationToken ct = default);
    }
}
