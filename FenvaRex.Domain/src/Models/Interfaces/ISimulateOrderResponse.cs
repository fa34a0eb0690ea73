using System.Runtime.CompilerServices;

namespace FenvaRex.Domain.Models.Interfaces
{
    /// <summary>
    /// Outcome of a simulated order; status and reason are plain integer codes alongside the
    /// success flag.
    /// </summary>
    public interface ISimulateOrderResponse
    {
        /// <summary>
        /// Gets the status.
        /// </summary>
        /// <value>The status.</value>
        int Status { [MethodImpl(MethodImplOptions.NoInlining)]get; }
        
        /// <summary>
        /// Gets the status reason.
        /// </summary>
        /// <value>The status reason.</value>
        int StatusReason { [MethodImpl(MethodImplOptions.NoInlining)]get; }
        
        /// <summary>
        /// Gets the response if IsSuccess.
        /// </summary>
        /// <value>The response if IsSuccess.</value>
        bool Successful { [MethodImpl(MethodImplOptions.NoInlining)]get; }
    }
}
