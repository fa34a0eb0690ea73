/*
 * Declares a single asynchronous read that returns market tags as IMarketTag items.
 */
using FenvaRex.Domain.Models.Interfaces;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace FenvaRex.Domain.Repositories.Interfaces
{
    public interface ITagsRepository
    {
        Task<IList<IMarketTag>> GetTags();
    }
}
