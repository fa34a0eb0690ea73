using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Services.Interfaces;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.Core.Services
{
#pragma warning disable S1210
    /// <summary>
    /// Has no state, so one instance can be shared freely.
    /// </summary>
    public class PaginationService : IPaginationService
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PaginationService()
        {
        }
    }
}
