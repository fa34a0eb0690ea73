/*
 * Loads smart signals in increments. Each run asks the signals pool for signals, passing a
 * remembered time, then maps the results to presentation objects and adds them to the view model.
 * An empty result publishes a dismissible no-signal message instead. Otherwise the remembered time
 * moves past the newest signal, and _fromTime is the only state carried between runs.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Plugin.Messenger;
using FenvaRex.Mobile.Core.Messenger;
using FenvaRex.Mobile.Core.Messenger.Messages;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.Actions.SmartSignals.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Mobile.Core.Constants.SmartSignalsTimeFrames;
using FenvaRex.Mobile.Core.Extensions.PresentationObjects;
using FenvaRex.Mobile.Core.Messenger.Messages.SmartSignalsMessages;
using FenvaRex.Mobile.Core.PresentationObjects.SmartSignals.Interfaces;
using FenvaRex.Domain.Pools.Interfaces;
using Microsoft.Extensions.Logging;
using SOLRIRO.FenvaRex.Common.Extensions;


using Mapster;
using MapsterMapper;
using XM.UiLib.Navigation;

namespace FenvaRex.Mobile.Core.Actions.SmartSignals
{
    public class LoadSmartSignalsAction : GuardedDataContextAction<ISmartSignalsViewModel>, ILoadSmartSignalsAction
    {
        private const int OneMillisecond = 1;
        private readonly ISmartSignalsPool _smartSignalsPool;
        private readonly IMvxMessenger _messenger;
        private readonly IMapper _mapper;
        /// <summary>
        /// Null until the first non-empty load, so the first call passes null to the pool. An empty
        /// result leaves it unchanged, so the next run repeats the same request.
        /// </summary>
        private long? _fromTime = null;

        public LoadSmartSignalsAction(
            ISmartSignalsPool smartSignalsPool,
            IMvxMessenger messenger,
            IMapper mapper)
        {
            _smartSignalsPool = smartSignalsPool;
            _messenger = messenger;
            _mapper = mapper;
        }

        protected override async Task Execute(System.Threading.CancellationToken cancellationToken = default)
        {
            var signals = await _smartSignalsPool.GetSmartSignals(_fromTime);

            var signalsPO = _mapper.MapCollection<ISmartSignalPO>(signals);

            // Covers a null result as well as an empty one, and the message carries the time that
            // was queried.
            if (signalsPO.IsNullOrEmpty())
            {
                var message = new SmartSignalMessage(
                    sender: this,
                    content: null,
                    messageTitle: TimeFrames.SmartSignalNoSignalTitle,
                    postAction: MessagePostAction.Dismiss,
                    duration: TimeFrames.SmartSignalAlertDuration,
                    fromTime: _fromTime);

                _messenger.Publish(message);
            }
            else
            {
                signalsPO.Reverse();

                
                // Max throws on an empty sequence, which the branch above rules out.
                var largestTimeValue = signalsPO.Max(signal => signal.SmartSignal.StartDateTime);

                // The next call passes this value: a newest start at tick count 5000 gives 5001.
                _fromTime = largestTimeValue.Ticks + OneMillisecond;

                DataContext.AddSmartSignals(signalsPO);
            }
        }
    }
}
