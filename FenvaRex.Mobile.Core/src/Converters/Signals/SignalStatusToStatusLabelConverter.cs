/*
 * Converts a signal status to its label text and accepts a localization provider through
 * IInjector. Every status gives an empty string.
 */
using System;
using FenvaRex.Domain.Enums;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using MvvmCross.Converters;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Converters.Signals
{
    public class SignalStatusToStatusLabelConverter : MvxValueConverter<SignalStatus, string>, IInjector<ILocalizationProvider>
    {
        /// <summary>
        /// Holds the provider passed to Inject, or null until Inject runs.
        /// </summary>
        private ILocalizationProvider _localizationProvider;
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Inject(ILocalizationProvider service)
        {
            _localizationProvider = service;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SignalStatusToStatusLabelConverter(
        )
        {
        }
        
        protected override string Convert(SignalStatus value)
        {
            return string.Empty;
        }
    }
}
