using FluentValidation;
using FenvaRex.Domain.Interfaces.Validators;
using FenvaRex.Mobile.Core.Services.Analytics.Interfaces;
using FenvaRex.Mobile.Core.Common.Interfaces;

namespace FenvaRex.Mobile.Core.Commands.Trade
{
    /// <summary>
    /// The members PlaceTradeCommandBuilder calls that its own file does not hold.
    /// </summary>
    public partial class PlaceTradeCommandBuilder : IInjector<IAnalyticsService>
    {
        private IAnalyticsService _analyticsServiceForTracking;

        public void Inject(IAnalyticsService service) => _analyticsServiceForTracking = service;

        /// <summary>
        /// The trade action places the trade of the screen the command is built for.
        /// </summary>
        protected override void OnAttachedOnExecutionContext(ExecutionContextInfrastructure.Interfaces.IExecutionContext sender, ExecutionContextInfrastructure.AttachedOnExecutionContextEventArgs e)
        {
            base.OnAttachedOnExecutionContext(sender, e);
            if (e.Key == ExecutionContextInfrastructure.ExecutionContextKeys.DataContext)
                _tradeAction.AttachDataContext(e.Value);
        }

        /// <summary>
        /// The trade is placed only when the trade validator passes the screen's values; its failures are
        /// the builder's Errors.
        /// </summary>
        protected override bool CanExecute()
        {
            if (_tradeValidator == null)
                return base.CanExecute();

            Errors = _tradeValidator.Validate(new ValidationContext<ISimulationTradeValidationProperties>(DataContext)).Errors;
            return Errors.Count == 0 && base.CanExecute();
        }

        private void SetAppBoyTradeInformation(decimal? stakeValue, int marketId) =>
            _analyticsServiceForTracking?.SetTradeInformation(stakeValue, marketId);
    }
}
