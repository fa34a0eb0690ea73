using System.Threading.Tasks;

namespace SOLRIRO.FenvaRex.Common.Shared.Interfaces
{
    /// <summary>
    /// The products the streams feed: the open positions and the working orders.
    /// </summary>
    public interface IFeedProductService
    {
        /// <summary>
        /// Loads every fed product again from the server.
        /// </summary>
        Task GetAllFeeproducts();
    }
}
