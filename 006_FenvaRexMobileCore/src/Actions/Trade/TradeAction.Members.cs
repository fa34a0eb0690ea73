using System;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Trade.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Interfaces;
using FenvaRex.Mobile.Core.Services.Events;
using MvvmCross.Plugin.Messenger;
using FenvaRex.Mobile.Core.Common.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Trade
{
    /// <summary>
    /// The members TradeAction calls that its own file does not hold.
    /// </summary>
    public partial class TradeAction : IInjector<IUserRepository>
    {
        private IUserRepository _userRepository;

        public void Inject(IUserRepository service) => _userRepository = service;

        private IExecutionContext Context => ExecutionContext;

        private UserAppSettings AccountHolder => _userRepository.AppSettings;

        protected override Task Execute(ITradeParameters parameter, CancellationToken cancellationToken = default) =>
            DoAction(parameter);

        private void Publish(MvxMessage message) => _messenger.Publish(message);

        private void RaiseEvent(object sender, EventArgs args) => _messenger.Publish(new AppEventMessage(sender, args));
    }
}
