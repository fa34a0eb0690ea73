/*
 * Receives the number-format repository through its constructor and keeps it in a read-only field.
 */
using FenvaRex.Domain.Services.Interfaces;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Repositories.Interfaces;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Domain.Adapter.Service
{
    [ManualIoCRegistration]
    public class DecimalFormatterService : IDecimalFormatterService
    {
        private readonly INumberFormatInfoRepository _numberFormatInfoRepository;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DecimalFormatterService(INumberFormatInfoRepository numberFormatInfoRepository)
        {
            _numberFormatInfoRepository = numberFormatInfoRepository;
        }
    }
}
