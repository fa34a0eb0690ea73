/*
 * Async lifecycle contract with three steps: Initialize, Clear and Refresh.
 */
using System.Threading.Tasks;

namespace SOLRIRO.Shared.Abstractions.Pools.Interfaces
{
    public interface ITasksSafeOperator
    {
        Task Initialize();
        Task Clear();
        Task Refresh();
    }
}
