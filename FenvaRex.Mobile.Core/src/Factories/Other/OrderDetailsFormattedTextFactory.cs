/*
 * Produces default-styled formatted text for an order level. It keeps the user repository and
 * localization provider from construction.
 */
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Converters.Interfaces;
using FenvaRex.Mobile.Core.Factories.Other.Interfaces;
using FenvaRex.Mobile.Core.Helpers;
using FenvaRex.Mobile.Core.Localization;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using System.Runtime.CompilerServices;
using SOLRIRO.FenvaRex.Common;
using FenvaRex.Mobile.Core.Constants;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.Models.FormattedText;

namespace FenvaRex.Mobile.Core.Factories.Other
{
    /// <summary>
    /// Formats order details using user data and localized strings.
    /// </summary>
    public class OrderDetailsFormattedTextFactory : IOrderDetailsFormattedTextFactory
    {
        private readonly IUserRepository _userRepository;
        private readonly ILocalizationProvider _localizationProvider;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public OrderDetailsFormattedTextFactory(
            IUserRepository userRepository,
            IInterestingItemsRepository interestingItemsRepository,
            IQuantityToLotsStringConverter quantityToLotsStringConverter,
            ILocalizationProvider localizationProvider)
        {
            _userRepository = userRepository;
            _localizationProvider = localizationProvider;
        }

        /// <summary>
        /// A null level and a level with a null formatted value both give the minus text constant
        /// instead of null text. For example, an order with no level set shows the minus sign.
        /// </summary>
        public FormattedText GetFormattedText(IFormattedDecimal orderLevel) =>
            new FormattedText(orderLevel?.FormattedValue ?? TextConstants.Minus, LabelStyle.Default);
    }
}
