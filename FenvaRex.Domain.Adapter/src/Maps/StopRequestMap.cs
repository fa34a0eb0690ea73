/*
 * A stop request map over StopLimitRequestMapBase. Its Register override has an empty body and
 * does not call the base Register.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Calculators.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using MapsterMapper;

namespace FenvaRex.Domain.Adapter.Maps
{
    /// <summary>
    /// Derives from StopLimitRequestMapBase and overrides its Register.
    /// </summary>
    public class StopRequestMap : StopLimitRequestMapBase
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Register()
        {
        }
    }
}
