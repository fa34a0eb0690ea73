using System;
using FenvaRex.Domain.Interfaces.Validators;

namespace FenvaRex.Mobile.Core.Options
{
    /// <summary>
    /// The knockout level picked on the ticket: the level is the option's selection and its knockout level.
    /// </summary>
    public partial class KnockoutTransactionOption
    {
        private object _selectedOption;
        private decimal? _profitLossValue;

        public KnockoutTransactionOption() : base("KnockoutLevel")
        {
        }

        /// <summary>
        /// The level picked (a decimal), or null when none is.
        /// </summary>
        public object SelectedOption
        {
            get => _selectedOption;
            set
            {
                _selectedOption = value;
                KnockoutLevel = value as decimal?;
                OnPropertyChanged();
                TriggerOptionChanged();
            }
        }

        /// <summary>
        /// The distance from the trigger level to the picked level, where the slider starts; null until both are known.
        /// </summary>
        public decimal? InitialSliderStep => KnockoutLevel.HasValue && TriggerLevelCalculationValue.HasValue
            ? Math.Abs(TriggerLevelCalculationValue.Value - KnockoutLevel.Value)
            : null;

        /// <summary>
        /// The profit or loss between the trigger level and the price, signed by the direction.
        /// </summary>
        public decimal? ProfitLossValue
        {
            get => _profitLossValue;
            private set
            {
                _profitLossValue = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The side the trigger level is seeded from: the option's own direction.
        /// </summary>
        private Domain.Enums.Direction ActualDirection => Direction;

        /// <summary>
        /// A level is validated once one is picked.
        /// </summary>
        bool IStopLimitProperties.ShouldValidate => KnockoutLevel.HasValue;
    }
}
