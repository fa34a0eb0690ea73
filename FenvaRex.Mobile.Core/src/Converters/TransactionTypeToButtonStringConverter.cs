/*
 * Declares an MvvmCross value converter that maps a TransactionType to a string, with a
 * localization provider field and a parameterless constructor as its only shown members.
 */
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Services.Translations.Interfaces;
using MvvmCross.Converters;

namespace FenvaRex.Mobile.Core.Converters
{
    public class TransactionTypeToButtonStringConverter : MvxValueConverter<TransactionType, string>
    {
        private readonly ILocalizationProvider _localizationProvider;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TransactionTypeToButtonStringConverter() { }
    }
}
