using System.Threading.Tasks;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Interfaces.Validators;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Models;
using FenvaRex.Mobile.Core.Options.Abstractions;
using FenvaRex.Mobile.Core.Options.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.Services.Interfaces;

namespace FenvaRex.Mobile.Core.Extensions
{
    /// <summary>
    /// What the transaction screens call on their options, money, preferred quantities and preferences.
    /// </summary>
    public static class TransactionExtensions
    {
        extension(IBindableBase option)
        {
            /// <summary>
            /// The quantity of a limit option; other options carry none.
            /// </summary>
            public decimal? Quantity
            {
                set
                {
                    if (option is ISelectableTransactionLimitOption limitOption)
                        limitOption.Quantity = value;
                    else if (option is IHedgingSelectableTransactionOption hedgingOption)
                        hedgingOption.Quantity = value;
                }
            }

            public bool IsDataVisible
            {
                set
                {
                    if (option is TransactionOption transactionOption)
                        transactionOption.IsDataVisible = value;
                }
            }

            public void SetToDefaults() => (option as ITransactionOption)?.ClearValues();
        }

        extension(ISelectableTransactionOption option)
        {
            public decimal? Quantity => option switch
            {
                ISelectableTransactionLimitOption limitOption => limitOption.Quantity,
                IHedgingSelectableTransactionOption hedgingOption => hedgingOption.Quantity,
                _ => null
            };
        }

        /// <summary>
        /// After a reconnection the hedge stays selected as the user last chose it.
        /// </summary>
        public static void CheckIfIsSelected(this IHedgingSelectableTransactionOption option, ITransactionProperties transaction) =>
            option.IsSelected = option.Selected;

        public static Money Adjust(this Money money, decimal adjustValue) => new Money(money.Value + adjustValue, money.Currency);

        /// <summary>
        /// The amount in the format the user options give (the value, then the currency's ISO code).
        /// </summary>
        public static string Format(this Money money, string currencyFormat) =>
            string.Format(currencyFormat, money.Value, money.Currency?.ISO);

        /// <summary>
        /// The quantity the market's ticket starts at: the user's preferred quantity of the market, or the
        /// default of the user options.
        /// </summary>
        public static decimal Resolve(this IPreferredMarketQuantityService service, int marketId, string currency, UserOptions userOptions) =>
            service.GetPreferredQuantity(marketId) ?? userOptions.DefaultQuantity;

        public static Task<IPreference<ToggleState>> GetToggleState(this IClientPreferencesRepository repository, PreferenceKey key) =>
            repository.Get<ToggleState>(key.ToString().ToPreferenceKey());
    }
}
