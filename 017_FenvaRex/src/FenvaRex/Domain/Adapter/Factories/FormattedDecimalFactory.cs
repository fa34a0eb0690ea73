using Mapster;
using FenvaRex.Domain.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using SOLRIRO.FenvaRex.Common;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Calculators.Interfaces;

namespace FenvaRex.Domain.Adapter.Factories
{
    /// <summary>
    /// Both dependencies are stored as given, with no null check, so a missing one only shows up
    /// when it is used.
    /// </summary>
    [SingleInstanceIoCRegistration(false)]
    public class FormattedDecimalFactory : IFormattedDecimalFactory
    {
        #region Fields

        private readonly IPlatformCulture _platformCulture;
        private readonly IKnockoutPriceCalculator _knockoutPriceCalculator;

        #endregion

        #region Constructors

        public FormattedDecimalFactory(IPlatformCulture platformCulture, IKnockoutPriceCalculator knockoutPriceCalculator)
        {
            this._platformCulture = platformCulture;
            this._knockoutPriceCalculator = knockoutPriceCalculator;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Static, so one value is shared by every instance of the factory.
        /// </summary>
        public static IFormattedDecimal EmptyDecimal { get; }

        public static IFormattedDecimal EmptyPriceDecimal { get; }

        #endregion
    }
}
