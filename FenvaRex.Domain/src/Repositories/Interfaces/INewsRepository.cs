/*
 * Declares news reads for headlines, either overall or for one market, and for a single story by
 * its int id. Every read needs a cancellation token, since none of them has a default.
 */
using FenvaRex.Domain.Models.Interfaces;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace FenvaRex.Domain.Repositories.Interfaces
{
    public interface INewsRepository
    {
        Task<IEnumerable<IHeadline>> GetHeadlines(CancellationToken cancellationToken);

        Task<IEnumerable<IHeadline>> GetHeadlines(IMarket market, CancellationToken cancellationToken);

        Task<IStory> GetStory(int storyId, CancellationToken cancellationToken);
    }
}
