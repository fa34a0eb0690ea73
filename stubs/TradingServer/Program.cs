// Stand-in for the trading platform's servers: the streaming server and the REST API (Rest/).
// Start: dotnet run --project stubs/TradingServer -- --urls http://127.0.0.1:5050
using System.Text.Json;
using System.Threading.Channels;
using TradingServer;

await ServerApp.Build(args).RunAsync();

namespace TradingServer
{
    public static class ServerApp
    {
        private static readonly string[] AdapterSets = ["STREAMINGALL", "FIXDMA", ""];

        /// <summary>The server with its state (loaded from markets.json unless given) and a price ticker.</summary>
        public static WebApplication Build(string[] args, TradingState state = null, int tickMilliseconds = 300)
        {
            // No watch on the settings files: each server built (the tests build one each) would keep an inotify instance.
            var builder = WebApplication.CreateBuilder([.. args, "--hostBuilder:reloadConfigOnChange=false"]);
            builder.Services.AddSingleton(state ?? TradingState.FromFile(Path.Combine(AppContext.BaseDirectory, "markets.json")));
            var app = builder.Build();
            var tradingState = app.Services.GetRequiredService<TradingState>();
            var ticker = new Timer(_ => tradingState.Tick(), null, tickMilliseconds, tickMilliseconds);
            app.Lifetime.ApplicationStopping.Register(() => ticker.Dispose());

            app.MapGet("/stream/session", (string user, string password, string adapter, HttpContext context) =>
            {
                if (!tradingState.TryGetSession(user, password, out _))
                    return Results.Json(new { code = 1, message = "User/password check failed." }, statusCode: 401);
                if (!AdapterSets.Contains(adapter ?? string.Empty))
                    return Results.Json(new { code = 2, message = "Requested Adapter Set not available." }, statusCode: 400);
                return Results.Json(new { session = $"{user}\n{password}", host = context.Request.Host.Value });
            });

            app.MapGet("/stream/table", StreamTableAsync);
            app.MapRest(tradingState);
            return app;
        }

        /// <summary>
        /// Streams one line per update for the items of the group, with the values of the fields the
        /// schema names (unknown fields empty); a snapshot first when asked. HEARTBEAT sends its
        /// item every second with Time = milliseconds since 1970.
        /// </summary>
        private static async Task StreamTableAsync(HttpContext context, TradingState state, string session, string adapter, string group, string schema, bool snapshot)
        {
            var parts = (session ?? string.Empty).Split('\n');
            if (parts.Length != 2 || !state.TryGetSession(parts[0], parts[1], out var clientAccountId))
            {
                context.Response.StatusCode = 401;
                await context.Response.WriteAsJsonAsync(new { code = 20, message = "Specified session not found." });
                return;
            }

            var fields = (schema ?? string.Empty).Split(' ', StringSplitOptions.RemoveEmptyEntries);
            var items = (group ?? string.Empty).Split(' ', StringSplitOptions.RemoveEmptyEntries);
            var itemIds = items.Select(item => int.TryParse(item[(item.LastIndexOf('.') + 1)..], out var id) ? id : clientAccountId).ToArray();
            var lines = Channel.CreateUnbounded<string>();
            string Line(int pos, bool isSnapshot, Func<string, string> value) =>
                JsonSerializer.Serialize(new { pos, item = items[pos - 1], snapshot = isSnapshot, values = fields.Select(value) });

            Action<MarketPrice> onPrice = price =>
            {
                for (var i = 0; i < itemIds.Length; i++)
                    if (adapter == "PRICES" && itemIds[i] == price.Market.Id) lines.Writer.TryWrite(Line(i + 1, false, price.Field));
            };
            Action<string, int, IReadOnlyDictionary<string, string>> onAccountItem = (itemAdapter, account, values) =>
            {
                for (var i = 0; i < itemIds.Length; i++)
                    if (itemAdapter == adapter && itemIds[i] == account) lines.Writer.TryWrite(Line(i + 1, false, f => values.GetValueOrDefault(f, string.Empty)));
            };

            if (snapshot)
            {
                for (var i = 0; i < itemIds.Length; i++)
                {
                    var price = adapter == "PRICES" ? state.Price(itemIds[i]) : null;
                    if (price != null) lines.Writer.TryWrite(Line(i + 1, true, price.Field));
                    else foreach (var values in state.AccountItems(adapter, itemIds[i])) lines.Writer.TryWrite(Line(i + 1, true, f => values.GetValueOrDefault(f, string.Empty)));
                    lines.Writer.TryWrite(JsonSerializer.Serialize(new { pos = i + 1, item = items[i], endOfSnapshot = true }));
                }
            }

            state.PriceTicked += onPrice;
            state.AccountItemChanged += onAccountItem;
            using var heartbeat = adapter == "HEARTBEAT"
                ? new Timer(_ => lines.Writer.TryWrite(Line(1, false, f => f == "Time" ? DateTimeOffset.UtcNow.ToUnixTimeMilliseconds().ToString() : string.Empty)), null, 0, 1000)
                : null;
            try
            {
                context.Response.ContentType = "application/x-ndjson";
                await context.Response.StartAsync(context.RequestAborted);
                await foreach (var line in lines.Reader.ReadAllAsync(context.RequestAborted))
                {
                    await context.Response.WriteAsync(line + "\n", context.RequestAborted);
                    await context.Response.Body.FlushAsync(context.RequestAborted);
                }
            }
            catch (OperationCanceledException)
            {
            }
            finally
            {
                state.PriceTicked -= onPrice;
                state.AccountItemChanged -= onAccountItem;
            }
        }
    }
}
