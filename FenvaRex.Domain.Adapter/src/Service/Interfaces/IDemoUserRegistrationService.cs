/*
 * Handles demo user registration: reading the previous form, submitting a new form, or
 * resubmitting, all asynchronously. Submit and Resubmit each return a response that wraps the demo
 * user.
 */
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using FenvaRex.Domain.Adapter.Common;
using FenvaRex.Domain.Adapter.Inputs;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Domain.Adapter.Service.Interfaces
{
    public interface IDemoUserRegistrationService
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<DemoUserRegistrationForm> GetPreviousForm();

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<Response<IDemoUser>> Resubmit();

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<Response<IDemoUser>> Submit(DemoUserRegistrationForm demoUserRequest);
    }
}
