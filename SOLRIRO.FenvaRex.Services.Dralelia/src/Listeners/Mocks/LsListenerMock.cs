/*
 * Replays mocked Dralelia updates for three listener types by polling a mock server instead of a
 * live feed. The constructor checks the listener's runtime type, and for simulated orders a flag.
 * If both checks pass, it stores an endpoint closure and starts an endless background loop. Once a
 * second the loop fetches an action, keeps only Dralelia updates that carry content, and lays the
 * JSON fields out as a positional array in the order of a space-separated mapper schema. It wraps
 * that array in an UpdateInfoMock and hands it to the queue callback. UpdateInfoMock serves the
 * values back by 1-based field position.
 */
using Dralelia.DotNetStandard.Client;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NLog;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using SOLRIRO.FenvaRex.Common.Extensions;
using SOLRIRO.FenvaRex.Endpoints.Mocks;
using SOLRIRO.FenvaRex.Mocks.Common.Enums;
using SOLRIRO.FenvaRex.Mocks.Common.Models;

namespace SOLRIRO.FenvaRex.Services.Dralelia.Listeners.Mocks
{
    public class LsListenerMock : ILsListenerMock
    {
        private static readonly Logger AnotarLogger = LogManager.GetLogger(typeof(LsListenerMock).FullName);

        /// <summary>
        /// The fields below are assigned only when the listener passes the type checks. Otherwise
        /// they keep their default values.
        /// </summary>
        private readonly int _clientAccountId;
        private readonly Func<CancellationToken, Task<string>> _mockEndpoint;
        private readonly Type _listenerType;
        private readonly string _mapperSchema;
        private readonly Action<IUpdateInfo> _queueUpdateFunc;
        /// <summary>
        /// Contains compares exact Type objects, so a subclass of one of these listeners is not
        /// treated as mockable.
        /// </summary>
        private readonly Type[] _mockableListeners = new[]
        {
            typeof(OrdersV2Listener),
            typeof(PositionsV2Listener),
            typeof(OrdersSimulatedV2Listener)
        };
        private readonly IMockServerEndpoint _mockServerEndpoint;

        /// <summary>
        /// Either early return leaves IsRunning false and starts no loop, so the mock stays inert
        /// for every other listener type.
        /// </summary>
        public LsListenerMock(object listener, string mapperSchema,
            Action<IUpdateInfo> queueUpdateFunc, IMockServerEndpoint mockServerEndpoint,
            int clientAccountId, bool isSimulationsMockingEnabled)
        {
            _listenerType = listener.GetType();

            if (!_mockableListeners.Contains(_listenerType))
                return;

            // Simulated orders pass the type check but are mocked only when
            // isSimulationsMockingEnabled is true.
            if (listener is OrdersSimulatedV2Listener && !isSimulationsMockingEnabled)
                return;

            _mockServerEndpoint = mockServerEndpoint;
            _clientAccountId = clientAccountId;
            _mockEndpoint = GetEndpoint(listener);
            _mapperSchema = mapperSchema;
            _queueUpdateFunc = queueUpdateFunc;

            // IsRunning is set before the loop starts, and nothing in this class ever sets it back
            // to false.
            IsRunning = true;
            RunLoop();
        }

        public bool IsRunning { get; }

        /// <summary>
        /// Builds a closure that polls the adapter matching the listener's type. The constructor
        /// calls this only after the type check, so one of the three arms always matches.
        /// </summary>
        private Func<CancellationToken, Task<string>> GetEndpoint(object listener) => listener switch
        {
            OrdersV2Listener _ => cancellationToken => _mockServerEndpoint.GetLsActions(DraleliaAdapter.OrdersV2, cancellationToken),
            OrdersSimulatedV2Listener _ => cancellationToken => _mockServerEndpoint.GetLsActions(DraleliaAdapter.OrderSimulatedV2, cancellationToken),
            PositionsV2Listener _ => cancellationToken => _mockServerEndpoint.GetLsActions(DraleliaAdapter.PositionsV2, cancellationToken)
        };

        private void RunLoop()
        {
            // The loop runs on the thread pool and never exits. Each pass waits one second before
            // polling, so a listener is polled at most about once a second.
            Task.Run(async () =>
            {
                while (true)
                {
                    if (_mockEndpoint == null)
                    {
                        await Task.Delay(1000);
                        continue;
                    }

                    await Task.Delay(1000);

                    try
                    {
                    var actionDetailsContent = await _mockEndpoint.Invoke(CancellationToken.None);

                    // An empty or whitespace response means no pending action, and the pass is
                    // skipped.
                    if (actionDetailsContent.IsNullOrWhiteSpace()) continue;

                    var actionDetails =
                        JsonConvert.DeserializeObject<ActionDetails>(actionDetailsContent);

                    // Only Dralelia update actions that carry content are replayed; anything
                    // else is dropped.
                    if (actionDetails.ActionType != ActionType.DraleliaUpdate
                        || actionDetails.Content == null) continue;

                    var content = JObject.Parse(actionDetails.Content);

                    // The split uses StringSplitOptions.None, so a double space yields an empty
                    // name that still counts toward the length check below.
                    var parsedSchema = _mapperSchema.Split(new[] { " " }, StringSplitOptions.None);

                    var children = content.Children();

                    // The schema and the JSON must have the same number of top-level fields. For
                    // example, a schema of "order_id client_account_id status" needs exactly three
                    // properties. Two or four properties cause the update to be logged and
                    // dropped.
                    if (parsedSchema.Length != children.Count())
                    {
                        var message = $"Mocked LS data exception. Number of fields does not match with current mapper: {_listenerType}";
                        AnotarLogger.Debug(new Exception(), "Method: 'Void RunLoop()'. Line: ~115. " + message);
                        continue;
                    }

                    var newState = new System.Collections.Generic.List<string>();

                    foreach (var field in parsedSchema)
                    {
                        // client_account_id always comes from the constructor value, whatever the
                        // JSON holds. Any other name is looked up in the JSON, and a missing
                        // property gives null. For example, with a schema of "order_id
                        // client_account_id", the JSON {"order_id":5,"client_account_id":1} and a
                        // client account id of 42, the array is ["5","42"].
                        var val = field == "client_account_id" ? _clientAccountId.ToString() : null;

                        val ??= content[field]?.ToString();

                        newState.Add(val);
                    }

                    // The array follows the schema order, so field position n in the update holds
                    // the nth schema name.
                    var updateData = new UpdateInfoMock(newState.ToArray());

                    _queueUpdateFunc(updateData);
                    }
                    catch (Exception e)
                    {
                        // Any failure in the fetch, the parse or the callback is logged here, and
                        // the loop goes on with the next pass.
                        AnotarLogger.Error(e, $"Mocked LS polling error: {_listenerType}");
                    }
                }
            });
        }
    }

    /// <summary>
    /// A minimal IUpdateInfo over a fixed string array. Only the position-based GetNewValue and
    /// IsValueChanged return values; the name-based lookups and old-value calls throw
    /// NotImplementedException. ItemPos, ItemName, NumFields and Snapshot keep their default
    /// values.
    /// </summary>
    public class UpdateInfoMock : IUpdateInfo
    {
        private readonly string[] _updatedState;
        private string[] _previousState = Array.Empty<string>();

        public UpdateInfoMock(params string[] args)
        {
            _updatedState = args;
        }

        public int ItemPos { get; }
        public string ItemName { get; }
        public int NumFields { get; }
        public bool Snapshot { get; }

        /// <summary>
        /// Every field is reported as changed, so each replayed value counts as new for any
        /// consumer that checks this.
        /// </summary>
        public bool IsValueChanged(int fieldPos) => true;

        public bool IsValueChanged(string fieldName) => throw new NotImplementedException();

        /// <summary>
        /// Field positions are 1-based, as in Dralelia: position 1 returns _updatedState[0].
        /// Position 0 or a position past the end throws IndexOutOfRangeException.
        /// </summary>
        public string GetNewValue(int fieldPos)
        {
            return _updatedState[fieldPos - 1];
        }

        public string GetNewValue(string fieldName) => throw new NotImplementedException();

        public string GetOldValue(int fieldPos) => throw new NotImplementedException();

        public string GetOldValue(string fieldName) => throw new NotImplementedException();
    }

    /// <summary>
    /// Lets callers see whether a mock polling loop was started for a listener.
    /// </summary>
    public interface ILsListenerMock
    {
        bool IsRunning { get; }
    }
}
