/*
 * Converter between a nullable decimal and a string that receives a number-format repository
 * through IInjector. Inject keeps the repository in a private field.
 */
using MvvmCross.Converters;

using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;

namespace FenvaRex.Mobile.Core.Converters.Decimals
{
    public class DecimalTextFieldSafeDecimalConverter : MvxValueConverter<decimal?, string>, IInjector<INumberFormatInfoRepository>
    {
        private INumberFormatInfoRepository _numberFormatInfoRepository;

        public void Inject(INumberFormatInfoRepository service)
        {
            _numberFormatInfoRepository = service;
        }
    }
}
