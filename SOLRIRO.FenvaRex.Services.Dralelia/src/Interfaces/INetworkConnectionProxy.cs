using System.Threading.Tasks;

namespace SOLRIRO.FenvaRex.Services.Dralelia.Interfaces
{
    public interface INetworkConnectionProxy
    {
        /// <summary>
        /// True once the streaming connection is up, false if it is not within the wait.
        /// </summary>
        Task<bool> WaitUntilNetworkConnectionEstablishedAsync();
    }
}
