namespace FenvaRex.Mobile.Core.ExceptionHandlers.TradeAndOrder
{
    using MvvmCross.Commands;
    using MvvmCross.Plugin.Messenger;
    using Orchestrators.Interfaces;
    using ExceptionHandlers.Attributes;
    using ExceptionHandlers.Base;
    using PresentationObjects.Factories.Interfaces;
    using PresentationObjects.Orders.Interfaces;
    using Refit;
    using System.Runtime.CompilerServices;
    using Commands.Orders.Interfaces;
    using Enums;
    using PresentationObjects.Alerts.Interfaces;
    using Domain.Resources;
    using Commands.Alerts.Interfaces;
    using Localization.Interfaces;

    /// <summary>
    /// Bound to the cancel-order command builder and typed for Refit's ApiException.
    /// </summary>
    [ExceptionHandlerFor(typeof(ICancelOrderCommandBuilder))]
    public class CancelOrderFailedHandler : ExceptionHandler<ApiException>
    {
        private readonly IMvxMessenger _mvxMessenger;
        private readonly ILocalizationProvider _localizationProvider;

        /// <summary>
        /// Both dependencies are stored as given, without null checks.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CancelOrderFailedHandler(IMvxMessenger mvxMessenger, ILocalizationProvider localizationProvider)
        {
            _mvxMessenger = mvxMessenger;
            _localizationProvider = localizationProvider;
        }
    }
}
