/*
 * Declares a single cancellable asynchronous read of the client account margin as an IMargin.
 */
using FenvaRex.Domain.Models.Interfaces;
using System.Threading;
using System.Threading.Tasks;

namespace FenvaRex.Domain.Repositories.Interfaces
{
    public interface IMarginRepository
    {
        Task<IMargin> GetClientAccountMargin(CancellationToken token = default);
    }
}
