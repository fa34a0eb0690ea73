// Stand-in for the streaming client library Dralelia.DotNetStandard.Client (not served by any registry).
// Its own plain protocol over HTTP, served by stubs/TradingServer:
//   GET {url}/stream/session?user=&password=&adapter=   -> {"session":..,"host":..} or an error {"code":..,"message":..}
//   GET {url}/stream/table?session=&adapter=&group=&schema=&mode=&snapshot=
//       -> one JSON line per update {"pos":1,"item":"..","snapshot":true,"values":[..]} or {"pos":1,"item":"..","endOfSnapshot":true}
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

namespace Dralelia.DotNetStandard.Client
{
    public class LSClient
    {
        private static readonly HttpClient Http = new HttpClient { Timeout = Timeout.InfiniteTimeSpan };
        private readonly ConcurrentDictionary<SubscribedTableKey, CancellationTokenSource> _tables = new();
        private CancellationTokenSource _session;
        private string _sessionId;

        public ConnectionInfo ConnectionInfo { get; set; }

        public IConnectionListener ConnectionListener { get; set; }

        public bool IsConnected => _sessionId != null;

        /// <summary>The tables subscribed on the current session.</summary>
        public ICollection<SubscribedTableKey> SubscribedTables => _tables.Keys;

        public void OpenConnection(ConnectionInfo connectionInfo, IConnectionListener listener)
        {
            ConnectionInfo = connectionInfo;
            ConnectionListener = listener;
            connect();
        }

        /// <summary>Starts a session with the stored connection info; failures go to the listener.</summary>
        public void connect()
        {
            // A new session replaces the current one; the subscribed tables carry over to it.
            Interlocked.Exchange(ref _session, null)?.Cancel();
            _sessionId = null;
            var info = ConnectionInfo;
            try
            {
                using var response = Http.GetAsync($"{info.PushServerUrl.TrimEnd('/')}/stream/session?user={Esc(info.User)}&password={Esc(info.Password)}&adapter={Esc(info.Adapter)}")
                    .GetAwaiter().GetResult();
                using var json = JsonDocument.Parse(response.Content.ReadAsStringAsync().GetAwaiter().GetResult());
                if (!response.IsSuccessStatusCode)
                {
                    ConnectionListener?.OnFailure(ToServerException(json.RootElement));
                    return;
                }

                _sessionId = json.RootElement.GetProperty("session").GetString();
                info.ServerHostName = json.RootElement.GetProperty("host").GetString();
                _session = new CancellationTokenSource();
                foreach (var key in _tables.Keys)
                {
                    Subscribe(key);
                }
            }
            catch (Exception e) when (e is HttpRequestException or JsonException or TaskCanceledException)
            {
                ConnectionListener?.OnFailure(new PushConnException(e.Message, e));
                return;
            }

            ConnectionListener?.OnConnectionEstablished();
            ConnectionListener?.OnSessionStarted(false);
        }

        /// <summary>Stops every table and ends the session.</summary>
        public void CloseConnection() => CloseConnection(true);

        public SubscribedTableKey SubscribeTable(SimpleTableInfo table, IHandyTableListener listener, bool commandLogic)
        {
            var key = new SubscribedTableKey(table, listener, commandLogic);
            Subscribe(key);
            return key;
        }

        /// <summary>Opens the table's stream; its updates go to the key's listener until unsubscribed.</summary>
        public void Subscribe(SubscribedTableKey key)
        {
            var session = _session;
            if (session == null)
            {
                // Kept, and opened when the next session starts.
                _tables[key] = new CancellationTokenSource();
                return;
            }

            var tokenSource = CancellationTokenSource.CreateLinkedTokenSource(session.Token);
            if (_tables.TryGetValue(key, out var previous))
            {
                previous.Cancel();
            }

            _tables[key] = tokenSource;
            _ = Task.Run(() => ReadTableAsync(key, _sessionId, tokenSource.Token));
        }

        public void Unsubscribe(SubscribedTableKey key) => UnsubscribeTable(key);

        public void UnsubscribeTable(SubscribedTableKey key)
        {
            if (key != null && _tables.TryRemove(key, out var tokenSource))
            {
                tokenSource.Cancel();
                key.Listener?.OnUnsubscrAll();
            }
        }

        public void ForceUnsubscribeTable(SubscribedTableKey key) => UnsubscribeTable(key);

        public void UnsubscribeTables(SubscribedTableKey[] keys)
        {
            foreach (var key in keys)
            {
                UnsubscribeTable(key);
            }
        }

        /// <summary>Requests are sent one by one here, so batching changes nothing.</summary>
        public void BatchRequests(int batchSize)
        {
        }

        public void CloseBatch()
        {
        }

        private void CloseConnection(bool notify)
        {
            var session = Interlocked.Exchange(ref _session, null);
            _sessionId = null;
            if (session == null)
            {
                return;
            }

            session.Cancel();
            foreach (var key in _tables.Keys)
            {
                UnsubscribeTable(key);
            }

            if (notify)
            {
                ConnectionListener?.OnEnd(CauseOperation.ClientClose);
                ConnectionListener?.OnClose();
            }
        }

        private async Task ReadTableAsync(SubscribedTableKey key, string sessionId, CancellationToken token)
        {
            var info = ConnectionInfo;
            var table = key.Table;
            var fields = table.Schema.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            var lastValues = new Dictionary<int, string[]>();
            try
            {
                var url = $"{info.PushServerUrl.TrimEnd('/')}/stream/table?session={Esc(sessionId)}&adapter={Esc(table.DataAdapter)}" +
                          $"&group={Esc(table.Group)}&schema={Esc(table.Schema)}&mode={Esc(table.Mode)}&snapshot={table.Snapshot}";
                using var response = await Http.GetAsync(url, HttpCompletionOption.ResponseHeadersRead, token);
                if (!response.IsSuccessStatusCode)
                {
                    using var error = JsonDocument.Parse(await response.Content.ReadAsStringAsync(token));
                    ConnectionListener?.OnDataError(ToServerException(error.RootElement));
                    return;
                }

                // A plain StreamReader awaits its lines; a derived one (LSStreamReader) reads each line synchronously
                // on a pool thread, one thread held per table, which starves the pool the app's work runs on.
                using var reader = new StreamReader(await response.Content.ReadAsStreamAsync(token), Encoding.UTF8);
                string line;
                while ((line = await reader.ReadLineAsync(token)) != null)
                {
                    ConnectionListener?.OnNewBytes(line.Length);
                    using var json = JsonDocument.Parse(line);
                    var root = json.RootElement;
                    var pos = root.GetProperty("pos").GetInt32();
                    var item = root.GetProperty("item").GetString();
                    if (root.TryGetProperty("endOfSnapshot", out _))
                    {
                        key.Listener.OnSnapshotEnd(pos, item);
                        continue;
                    }

                    var values = new string[fields.Length];
                    var i = 0;
                    foreach (var value in root.GetProperty("values").EnumerateArray())
                    {
                        if (i < values.Length) values[i++] = value.GetString();
                    }

                    lastValues.TryGetValue(pos, out var oldValues);
                    lastValues[pos] = values;
                    var snapshot = root.TryGetProperty("snapshot", out var s) && s.GetBoolean();
                    key.Listener.OnUpdate(pos, item, new UpdateInfo(pos, item, snapshot, fields, values, oldValues));
                }

                // The server ended the stream: a hang-up.
                if (!token.IsCancellationRequested)
                {
                    ConnectionListener?.OnEnd(CauseOperation.Hangup);
                }
            }
            catch (OperationCanceledException) when (token.IsCancellationRequested)
            {
            }
            catch (Exception e) when (!token.IsCancellationRequested)
            {
                ConnectionListener?.OnFailure(new PushConnException(e.Message, e));
            }
        }

        private static PushServerException ToServerException(JsonElement error) =>
            new PushServerException(
                error.TryGetProperty("code", out var code) ? code.GetInt32() : null,
                error.TryGetProperty("message", out var message) ? message.GetString() : null);

        private static string Esc(string value) => Uri.EscapeDataString(value ?? string.Empty);
    }
}
