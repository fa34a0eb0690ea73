/*
 * Declares the asynchronous initialize, clear and refresh steps shared by pools and processors.
 */
using System.Threading.Tasks;

namespace FenvaRex.Domain.Pools.Interfaces
{
    public interface ITasksSafeOperator
    {
        Task Initialize();
        Task Clear();
        Task Refresh();
    }
}
