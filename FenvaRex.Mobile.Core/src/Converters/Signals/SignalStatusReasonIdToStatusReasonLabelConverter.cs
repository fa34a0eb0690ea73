/*
 * Converts an optional signal status reason to its label text. Null and every reason value alike
 * give an empty string.
 */
using System;
using FenvaRex.Domain.Enums;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using MvvmCross.Converters;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Converters.Signals
{
    /// <summary>
    /// The source type is nullable, so a binding can pass a missing reason.
    /// </summary>
    public class SignalStatusReasonIdToStatusReasonLabelConverter : MvxValueConverter<SignalStatusReason?, string>, IInjector<ILocalizationProvider>
    {
        /// <summary>
        /// Holds the provider passed to Inject; Convert does not read it.
        /// </summary>
        private ILocalizationProvider _localizationProvider;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Inject(ILocalizationProvider service)
        {
            _localizationProvider = service;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SignalStatusReasonIdToStatusReasonLabelConverter(
        )
        {
        }

        protected override string Convert(SignalStatusReason? value)
        {
            return string.Empty;
        }
    }
}
