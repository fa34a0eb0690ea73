/*
 * Splits version checking in two: StartVersionValidation is void and gives the caller nothing to
 * await, and GetValidationAnswer is awaited later for an IVersionValidationResult.
 */
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Models.Application.Interfaces;

namespace FenvaRex.Mobile.Core.Services.Application.Interfaces
{
    public interface IApplicationVersionValidatorService
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        void StartVersionValidation(CancellationToken cancellationToken = default);
        
        /// <summary>
        /// Both calls take an optional cancellation token, which defaults to none.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<IVersionValidationResult> GetValidationAnswer(CancellationToken cancellationToken = default);
    }
}
