// Stand-in for the trading platform's servers: the REST part. Serves the endpoint methods the app
// calls, at their Refit interfaces' verbs and routes, with the endpoint parts' own DTOs written by
// Newtonsoft.Json as the app's Refit clients read them. Every call but log-on, two-factor, demo
// registration and the version check needs the Session and UserName headers of an issued session.
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using SOLRIRO.FenvaRex.Common.JsonConverters;
using SOLRIRO.FenvaRex.Core.DTO.Request;
using SOLRIRO.FenvaRex.Core.DTO.Response;
using SOLRIRO.FenvaRex.Endpoints.SynevelRegistration;
using SOLRIRO.FenvaRex.Endpoints.AccountInformation.DTO;
using SOLRIRO.FenvaRex.Endpoints.AccountInformation.DTO.Response;
using SOLRIRO.FenvaRex.Endpoints.AccountInformation.Enums;
using SOLRIRO.FenvaRex.Endpoints.LedgerReport.DTO.Request;
using SOLRIRO.FenvaRex.Endpoints.LedgerReport.DTO.Response;
using SOLRIRO.FenvaRex.Endpoints.Margin.DTO.Response;
using SOLRIRO.FenvaRex.Endpoints.Market.DTO;
using SOLRIRO.FenvaRex.Endpoints.Market.DTO.Request;
using SOLRIRO.FenvaRex.Endpoints.Market.DTO.Response;
using SOLRIRO.FenvaRex.Endpoints.Messages.DTO;
using SOLRIRO.FenvaRex.Endpoints.Messages.DTO.Response;
using SOLRIRO.FenvaRex.Endpoints.News.DTO.Response;
using SOLRIRO.FenvaRex.Endpoints.Onboarding.DTO.Request;
using SOLRIRO.FenvaRex.Endpoints.Onboarding.DTO.Response;
using SOLRIRO.FenvaRex.Endpoints.Preferences.DTO;
using SOLRIRO.FenvaRex.Endpoints.Preferences.DTO.Response;
using SOLRIRO.FenvaRex.Endpoints.PriceAlert.DTO;
using SOLRIRO.FenvaRex.Endpoints.PriceAlert.DTO.Request;
using SOLRIRO.FenvaRex.Endpoints.PriceAlert.DTO.Response;
using SOLRIRO.FenvaRex.Endpoints.Signals.DTO;
using SOLRIRO.FenvaRex.Endpoints.Signals.DTO.Request;
using SOLRIRO.FenvaRex.Endpoints.Signals.DTO.Response;
using SOLRIRO.FenvaRex.Endpoints.Signals.Enums;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Request;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;
using Dma = SOLRIRO.FenvaRex.Endpoints.DMA;
using AlertMarketStatus = SOLRIRO.FenvaRex.Endpoints.PriceAlert.DTO.MarketStatus;
using OrderStatus = SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums.OrderStatus;
using OrderType = SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums.OrderType;
using Direction = SOLRIRO.FenvaRex.Endpoints.AccountInformation.Enums.Direction;

namespace TradingServer;

public static class RestApi
{
    private record NewsItem(int StoryId, int MarketId, string Region, string Headline, string Story);

    private record MarketTags(int Id, string Tag);

    /// <summary>Newtonsoft with the DTOs' DataMember names.</summary>
    private static readonly JsonSerializerSettings Settings = new();

    public static void MapRest(this WebApplication app, TradingState state)
    {
        var news = TradingState.Load<List<NewsItem>>("news.json");
        var signals = TradingState.Load<List<SignalDTO>>("signals.json");
        var tags = TradingState.Load<List<MarketTags>>("markets.json").GroupBy(m => m.Tag).Select((g, i) => (Id: 100 + i, Name: g.Key, Markets: g.Select(m => m.Id).ToList())).ToList();
        // The app asks its popular markets under one fixed tag id: every market here.
        tags.Add((1000374, "Popular", tags.SelectMany(t => t.Markets).ToList()));
        state.PriceTicked += state.CheckTriggers;

        // The web pages the server's links name (the market overview's information and research tabs, help, chat, calendar, ...): each shows its name and query.
        app.MapGet("/pages/{**page}", (string page, HttpRequest request) => Results.Content($"<html><body><h1>{System.Net.WebUtility.HtmlEncode(page)}</h1><p>{System.Net.WebUtility.HtmlEncode(request.QueryString.Value)}</p></body></html>", "text/html"));
        // A page a secure form posts to (the corporate actions portal): it shows its name and the form's relay state.
        app.MapPost("/pages/{**page}", async (string page, HttpRequest request) => Results.Content($"<html><body><h1>{System.Net.WebUtility.HtmlEncode(page)}</h1><p>{System.Net.WebUtility.HtmlEncode((await request.ReadFormAsync())["RelayState"])}</p></body></html>", "text/html"));

        // Log-on, two-factor authentication, demo registration and the app's version check: no session yet.
        // The brand's open-account pages (live and demo) its regional links name.
        app.MapGet("/apply/{type}", (string type) => Results.Content($"<html><body><h1>Open a {type} account</h1></body></html>", "text/html"));
        // The brand's forgotten-password page (in the app's language) and forgotten-username page its config names.
        app.MapGet("/{lang}/forgotten-password", () => Results.Content("<html><body><h1>Reset your password</h1></body></html>", "text/html"));
        app.MapGet("/forgotten-username", () => Results.Content("<html><body><h1>Recover your username</h1></body></html>", "text/html"));
        app.MapGet("/TradingApi/ClientApplication/VersionInformation", () =>
            Json(new SOLRIRO.FenvaRex.Endpoints.ClientApplication.DTO.VersionInformationResponseDTO { MinimumRequiredVersion = "1.0", LatestVersion = "1.0", UpgradeUrl = "http://127.0.0.1/upgrade" }));
        app.MapPost("/tradingapi/v2/session", async (HttpRequest request) =>
        {
            var logOn = await Body<ApiAdvancedLogOnRequestDTO>(request);
            var user = state.FindUser(logOn?.UserName);
            if (user == null || user.Password != logOn.Password) return Error(401, 4010, "The user name or password is wrong.");
            // A code is asked of a two-factor user, and of one who switched two-factor authentication on (the Security2FA preference).
            return user.TwoFactor || user.Preferences.GetValueOrDefault("Security2FA") == "True"
                ? Json(new ApiLogOnResponseDTO { TwoFactorAuthenticationToken = state.StartTwoFactor(user), TwoFactorAuthenticationRequired = true, Additional2FAMethods = [new() { ContactId = user.ClientAccountId, ContactCategoryId = ContactCategory.Email, Value = user.Email }] })
                : Json(new ApiLogOnResponseDTO { Session = state.IssueSession(logOn.UserName, user.ClientAccountId) });
        });
        app.MapPost("/tradingapi/session/2FA/Token/{twoFaToken}/Code", (string twoFaToken) =>
            state.SendTwoFactorCode(twoFaToken) ? Results.Ok() : Error(401, 4011, "The two-factor token is not known."));
        app.MapPost("/tradingapi/session/changePassword", async (HttpRequest request) =>
        {
            var change = await Body<ApiChangePasswordRequestDTO>(request);
            var user = state.FindUser(change?.UserName);
            if (user == null || user.Password != change.Password) return Error(401, 4010, "The user name or password is wrong.");
            lock (user) user.Password = change.NewPassword;
            return Json(new ApiChangePasswordResponseDTO { IsPasswordChanged = true });
        });
        // A log-off: the session named in the body ends, where it is the named user's.
        app.MapPost("/tradingapi/session/deleteSession", async (HttpRequest request) =>
        {
            var logOff = await Body<ApiDeleteSessionRequestDTO>(request);
            return state.EndSession(logOff?.UserName, logOff?.Session) ? Json(new ApiLogOffResponseDTO { LoggedOut = true }) : Error(401, 4011, "The session is not valid.");
        });
        app.MapPost("/tradingapi/session/2FA/VerifyAuthCode", async (HttpRequest request) =>
        {
            var verify = await Body<ApiVerifyTwoFactorCodeRequestDTO>(request);
            var user = state.VerifyTwoFactorCode(verify?.TwoFaToken, verify?.Code);
            return user == null ? Error(400, 4002, "The two-factor code is wrong.") : Json(new ApiLogOnResponseDTO { Session = state.IssueSession(user.UserName, user.ClientAccountId) });
        });
        app.MapPost("/onboardingpartner/DemoAccounts/", async (HttpRequest request) =>
        {
            var demo = await Body<ApiDemoAccountRequestDTO>(request);
            var missing = new[] { ("UserName", demo?.UserName), ("Password", demo?.Password), ("Email", demo?.Email) }.Where(f => string.IsNullOrWhiteSpace(f.Item2)).ToList();
            var user = missing.Count == 0 ? state.RegisterDemoUser(demo.UserName, demo.Password, demo.FirstName, demo.LastName, demo.Email, 10000) : null;
            if (user == null)
                return Json(new ApiDemoAccountBadRequestResponseDTO
                {
                    Message = "The request is invalid.",
                    ModelState = missing.Count > 0 ? missing.ToDictionary(f => f.Item1, f => (IList<string>)[$"{f.Item1} is required."]) : new Dictionary<string, IList<string>> { ["UserName"] = ["The user name is taken."] }
                }, 400);
            return Json(new ApiDemoAccountResponseDTO { UserName = user.UserName, Password = user.Password, FundingAmount = 10000, DemoPeriod = "30", LeadID = user.ClientAccountId.ToString() });
        });

        var api = app.MapGroup(string.Empty).AddEndpointFilter(async (context, next) =>
        {
            var headers = context.HttpContext.Request.Headers;
            var user = state.SessionUser(headers["UserName"], headers["Session"]);
            if (user == null) return Error(401, 4011, "The session is not valid.");
            // A call naming a client or trading account is answered for that account's user (a linked account's).
            var query = context.HttpContext.Request.Query;
            context.HttpContext.Items[nameof(User)] = state.AccountUser(user, int.TryParse((string)query["clientAccountId"] ?? query["tradingAccountId"], out var asked) ? asked : null);
            return await next(context);
        });
        User U(HttpContext context) => (User)context.Items[nameof(User)];

        // Account information, margin, ledger.
        api.MapGet("/tradingapi/v2/UserAccount/ClientAndTradingAccount", (HttpContext c) => Json(AccountInformation<AccountInformationResponseDTO>(U(c), state)));
        api.MapGet("/tradingapi/margin/clientaccountmargin", (HttpContext c) =>
        {
            var user = U(c);
            var account = user.TradingAccounts[0];
            var m = state.ClientAccountMargin(user);
            return Json(new ApiMargins
            {
                Cash = m.Cash, Margin = m.Margin, NetEquity = m.NetEquity, OpenTradeEquity = m.OpenPnl, TradeableFunds = m.Tradeable, TradingResource = m.Tradeable,
                TotalMarginRequirement = m.Margin, MarginIndicator = m.NetEquity == 0 ? 0 : Math.Round(m.Margin / m.NetEquity * 100, 2),
                CurrencyIsoCode = account.Currency, CurrencyId = TradingState.CurrencyId(account.Currency)
            });
        });
        api.MapGet("/tradingapi/ledgerreport", (HttpContext c) =>
        {
            var query = Query<LedgerReportRequestDTO>(c.Request);
            var user = U(c);
            var account = state.Account(user, query.TradingAccountId);
            var from = DateTime.UnixEpoch.AddSeconds(query.StartDateSeconds);
            var to = query.EndDateSeconds > 0 ? DateTime.UnixEpoch.AddSeconds(query.EndDateSeconds) : DateTime.MaxValue;
            var entries = state.Fills(user).Where(f => f.TradingAccountId == account.TradingAccountId && f.RealisedPnl != null && f.Time >= from && f.Time <= to).ToList();
            var pageSize = query.PageSize > 0 ? query.PageSize : 100;
            return Json(new LedgerReportResponseDTO
            {
                TotalNumberOfResults = entries.Count,
                LedgerReportResults = entries.Skip(Math.Max(query.Start - 1, 0) * pageSize).Take(pageSize).Select(f => new LedgerReportResultsPageDTO
                {
                    Amount = (double)f.RealisedPnl, Currency = account.Currency, OrderId = f.OrderId.ToString(), Type = "Trade",
                    Narrative = $"{(f.IsBuy ? "Buy" : "Sell")} {f.Quantity} {state.Price(f.MarketId)?.Market.Name} @ {f.Price}",
                    TransactionDate = new TransactionDateDTO { Seconds = new DateTimeOffset(f.Time).ToUnixTimeSeconds() }
                }).ToList()
            });
        });

        // Messages: lookups and the client application's settings.
        api.MapGet("/tradingapi/message/lookup", (int lookupEntityId, int cultureId) =>
        {
            var names = lookupEntityId switch
            {
                0 => Enum.GetNames<OrderStatus>(),
                2 => ["Accepted", "RedCard", "YellowCard", "Error", "Pending"],
                4 => Enum.GetNames<OrderApplicability>(),
                5 => TradingState.Currencies,
                8 => ["en-GB", "de-DE", "fr-FR"],
                _ => ["OK"]
            };
            return Json(new ApiLookupResponseDTO
            {
                CultureId = cultureId, ApiLookupName = lookupEntityId.ToString(),
                Lookups = names.Select((n, i) => new ApiLookupDTO { Id = lookupEntityId == 0 ? (int)Enum.Parse<OrderStatus>(n) : i + 1, Description = n, TranslationText = n, DisplayOrder = i, IsActive = true, IsAllowed = true }).ToList()
            });
        });
        // The lookups a client loads after log-on: the cultures (their code as their name) and the currencies.
        api.MapGet("/tradingapi/clientstartup", () => Json(new ClientStartupResponseDTO
        {
            Cultures = new[] { "en-GB", "de-DE", "fr-FR" }.Select((n, i) => new ApiCultureLookupDTO { Id = i + 1, Code = n, Description = n, TranslationText = n, DisplayOrder = i, IsActive = true, IsAllowed = true }).ToList(),
            Currencies = TradingState.Currencies.Select((n, i) => new ApiLookupDTO { Id = i + 1, Description = n, TranslationText = n, DisplayOrder = i, IsActive = true, IsAllowed = true }).ToList()
        }));
        api.MapGet("/tradingapi/message/clientapplicationmessagetranslation", (HttpContext c) => Json(new ApiClientApplicationMessageTranslationResponseDTO
        {
            Translations = new Dictionary<string, string>
            {
                ["zerohash_disclaimer"] = """{"TopDisclaimer":"Crypto services are provided by the crypto partner.","Address":"1 Test Street","ContactInfo":"crypto@example.test","BottomDisclaimer":"Crypto is not protected.","FullDisclosure":"<p>Crypto orders are executed by the crypto partner.</p>"}""",
                ["CryptoProceedsDisclaimer"] = "Crypto sale proceeds settle the next day.",
                ["popular_markettag"] = tags[^1].Id.ToString(), ["NewsRegion"] = "ENG", ["Allow_Hedge"] = "true", ["Allow_Trailing_Stop"] = "false",
                ["mobile_Account2FA"] = U(c).TwoFactor.ToString().ToLowerInvariant(), ["EnableFXRateConversion"] = "true",
                ["isMetaAccount"] = U(c).MetaTrader.ToString().ToLowerInvariant(), ["PlatformPIIMessage"] = "true",
                ["HelpAndSupportLink"] = $"http://{c.Request.Host}/pages/help", ["FNZPortal"] = $"http://{c.Request.Host}/pages/corporate-actions", ["Mobile_Chat_URL"] = U(c).LiveChat ? $"http://{c.Request.Host}/pages/chat" : null,
                ["Shares_ReadMoreLink"] = $"http://{c.Request.Host}/pages/shares/read-more", ["Shares_StartInvestingLink"] = $"http://{c.Request.Host}/pages/shares/start-investing",
                ["EconomicCalendar_Link"] = $"http://{c.Request.Host}/pages/economic-calendar", ["mobile_accountTab_fundAccount_fundLink"] = $"http://{c.Request.Host}/pages/funding?session={{0}}&account={{1}}&user={{2}}",
                ["feedback_process_url"] = $"http://{c.Request.Host}/pages/feedback-survey", ["PromotionsUrl"] = $"http://{c.Request.Host}/pages/promotions",
                ["PerformanceAnalytics"] = $$"""{"Web_Url":"http://{{c.Request.Host}}/pages/performance?style={0}&timezone={1}&culture={2}"}""",
                ["CachedApiMarketInformationDto"] = "00:05:00", ["EnableSignalsComponent"] = "true", ["Signal_TCs_Text"] = "Signals are ideas, not advice; trade them at your own risk.",
                ["Mobile_MyAccount_DocumentVerification"] = $"http://{c.Request.Host}/pages/document-verification?session={{0}}&account={{1}}&user={{2}}", ["Mobile_MyAccount_PII"] = $"http://{c.Request.Host}/pages/personal-details",
                ["Mobile_MyAccount_EnableCrypto"] = $"http://{c.Request.Host}/pages/enable-crypto",
                ["GetObsaToOneBanner"] = """{"Header":"One account for trading and investing","Text":"Open a share dealing account next to your trading one."}""",
                ["ObsaToOneSplashScreen"] = $$"""{"ScreenHeader":"Trade and invest in one place","InformationText":"<p>Add a share dealing account to your log-in.</p>","BulletPoints":["One log-in for both accounts","Shares with no commission"],"ReadMoreLink":["Read more","http://{{c.Request.Host}}/pages/share-dealing/read-more"],"DisclaimerText":"<p>The value of shares can fall as well as rise.</p>","CTAButton":["Open a share dealing account","http://{{c.Request.Host}}/pages/share-dealing/apply?session={0}&account={1}&user={2}"]}""",
                ["MarketInformationUrl"] = $"http://{c.Request.Host}/pages/market-information?market={{0}}", ["TradingCentralWidgetUrl"] = $"http://{c.Request.Host}/pages/research?market={{0}}",
                ["Recognia_1"] = $"[title:Technical Insights],[link:http://{c.Request.Host}/pages/research/technical-insights]", ["Autochartist_1"] = $"[title:Chart Patterns],[link:http://{c.Request.Host}/pages/research/chart-patterns]"
            }.Where(kv => kv.Value != null).Select(kv => new ApiClientApplicationMessageTranslationDTO { Key = kv.Key, Value = kv.Value }).ToArray()
        }));
        // The anti-money-laundering message due to a user who owes the source of their funds.
        api.MapGet("/tradingapi/message/amlmessages", (HttpContext c) => Json(U(c).AmlDue
            ? new[] { new ApiAmlMessageDTO { Id = 1, Order = 1, Name = "Source of funds", Text = "Please tell us where your funds come from.", Link = $"http://{c.Request.Host}/pages/aml/source-of-funds" } }
            : []));

        // The document verification page a user whose account is not in good order is sent to; its form sends the documents
        // for the link's session, which verifies them (a session not the user's is refused).
        app.MapGet("/pages/document-verification", (string user) => Results.Content($"<html><body><h1>Document verification</h1><p>{System.Net.WebUtility.HtmlEncode(user)}</p><form method=\"post\"><button>Send documents</button></form></body></html>", "text/html"));
        app.MapPost("/pages/document-verification", (string user, string session) =>
        {
            if (state.SessionUser(user, session) is not { } sender)
                return Results.Unauthorized();
            state.VerifyDocuments(sender);
            return Results.Content("<html><body><h1>Documents verified</h1></body></html>", "text/html");
        });
        // The funding page an add-funds link opens.
        app.MapGet("/pages/funding", (string user) => Results.Content($"<html><body><h1>Add funds</h1><p>{System.Net.WebUtility.HtmlEncode(user)}</p></body></html>", "text/html"));

        // Markets.
        // A market's settings: its settings type from markets.json, its underlying type as given or else from its tag, its current prices, whether it is a knockout market
        // (and then its bull/bear side and its paired market).
        ApiMarketInformationDTO Info(MarketPrice p) => new()
        {
            MarketId = p.Market.Id, Name = p.Market.Name, PriceDecimalPlaces = p.Market.Decimals, BetPer = 1, BidPrice = p.Bid, OfferPrice = p.Offer,
            MarketSettingsType = Enum.Parse<SOLRIRO.FenvaRex.Endpoints.Market.Enums.MarketSettingsType>(p.Market.SettingsType),
            MarketUnderlyingType = p.Market.Underlying != null ? Enum.Parse<SOLRIRO.FenvaRex.Endpoints.Market.Enums.MarketUnderlyingType>(p.Market.Underlying) : p.Market.Tag switch { "FX" => SOLRIRO.FenvaRex.Endpoints.Market.Enums.MarketUnderlyingType.FX, "Indices" => SOLRIRO.FenvaRex.Endpoints.Market.Enums.MarketUnderlyingType.Index, _ => SOLRIRO.FenvaRex.Endpoints.Market.Enums.MarketUnderlyingType.Commodity },
            MarketUnderlyingTypeName = p.Market.Tag, PointFactorDivisor = p.Market.Tag == "FX" ? 10000 : 1, MarketType = SOLRIRO.FenvaRex.Endpoints.Market.Enums.MarketType.Ordinary,
            MarketCurrencyId = TradingState.CurrencyId(TradingState.MarketCurrency(p.Market)), WebMinSize = 1, MaxSize = 1000, MarginFactor = 5, MarginFactorUnits = SOLRIRO.FenvaRex.Endpoints.Market.Enums.DistanceUnits.Percentage,
            MinDistance = 0, MinDistanceUnits = SOLRIRO.FenvaRex.Endpoints.Market.Enums.DistanceUnits.Points, AllowRollover = true,
            MarketState = SOLRIRO.FenvaRex.Endpoints.Market.Enums.MarketState.Tradable, IsKnockout = p.Market.Knockout,
            Knockout = p.Market.Knockout ? new ApiMarketKnockoutDTO { BullBear = p.Market.BullBear, PairedMarket = p.Market.PairedMarket } : null,
            CorporateActionId = p.Market.CorporateAction
        };
        IEnumerable<MarketPrice> Search(string query, int? tagId) => state.Prices
            .Where(p => string.IsNullOrEmpty(query) || p.Market.Name.Contains(query, StringComparison.OrdinalIgnoreCase) || p.Market.Id.ToString() == query)
            .Where(p => tagId is null or 0 || tags.Any(t => t.Id == tagId && t.Markets.Contains(p.Market.Id)));
        List<ApiMarketTagDTO> TagsOf(IEnumerable<MarketPrice> markets) =>
            tags.Where(t => markets.Any(m => t.Markets.Contains(m.Market.Id))).Select(t => Tag(t.Id, t.Name)).ToList();
        api.MapPost("/tradingapi/v2/market/information", async (HttpRequest r) =>
        {
            var ids = (await Body<ListMarketInformationRequestDTO>(r))?.MarketIds ?? [];
            return Json(new ListMarketInformationResponseDTO { MarketInformations = state.Prices.Where(p => ids.Contains(p.Market.Id)).Select(Info).ToList() });
        });
        api.MapGet("/tradingapi/market/search", (HttpRequest r) =>
        {
            var q = Query<ListMarketSearchRequestDTO>(r);
            return Json(new ListMarketSearchResponseDTO { Markets = Search(q.Query, null).Take(q.MaxResults > 0 ? q.MaxResults : 50).Select(p => new ApiMarketDTO { MarketId = p.Market.Id, Name = p.Market.Name }).ToList() });
        });
        api.MapGet("/tradingapi/market/informationsearch", (HttpRequest r) =>
        {
            var q = Query<ListMarketSearchRequestDTO>(r);
            return Json(new ListMarketInformationSearchResponseDTO { MarketInformations = Search(q.Query, null)
                .Where(p => p.Market.SettingsType == "Spread" ? q.SpreadProductType : q.CfdProductType).Take(q.MaxResults > 0 ? q.MaxResults : 50).Select(Info).ToList() });
        });
        api.MapGet("/tradingapi/market/searchwithtags", (HttpRequest r) =>
        {
            var q = Query<SearchWithTagsRequestDTO>(r);
            var found = Search(q.Query, q.TagId).Take(q.MaxResults > 0 ? q.MaxResults : 50).ToList();
            return Json(new MarketInformationSearchWithTagsResponseDTO { Markets = found.Select(p => new ApiMarketDTO { MarketId = p.Market.Id, Name = p.Market.Name }).ToList(), Tags = TagsOf(found) });
        });
        api.MapGet("/tradingapi/v2/market/fullsearchwithtags", (HttpRequest r) =>
        {
            var q = Query<FullSearchWithTagsRequestDTO>(r);
            var found = Search(q.Query, q.TagId).Take(q.MaxResults ?? 50).ToList();
            return Json(new FullMarketInformationSearchWithTagsResponseDTO { MarketInformations = found.Select(Info).ToList(), Tags = TagsOf(found) });
        });
        api.MapGet("/tradingapi/v2/market/taglookup", () => Json(new MarketInformationTagLookupResponseDTO
        {
            Tags = tags.Select(t => { var tag = Tag<ApiPrimaryMarketTagDTO>(t.Id, t.Name); tag.Children = []; return tag; }).ToList()
        }));
        // A conversion market for each pair of currencies, at the rate the server converts the open P&L with: the FX market that quotes
        // the pair, or none (GBP/EUR: crossed through USD).
        api.MapGet("/tradingapi/v2/market/conversionratefxmarkets", () => Json(new ConversionRateFxMarketsListDTO
        {
            ConversionRateFxMarkets = TradingState.Currencies.SelectMany((from, i) => TradingState.Currencies.Skip(i + 1).Select(to => new ConversionRateFxMarketDTO
            {
                MarketId = state.Prices.FirstOrDefault(p => p.Market.Name == $"{from}/{to}" || p.Market.Name == $"{to}/{from}")?.Market.Id ?? 0,
                FromCurrencyId = TradingState.CurrencyId(from), ToCurrencyId = TradingState.CurrencyId(to), Bid = state.Rate(from, to), Offer = state.Rate(from, to)
            })).ToList()
        }));
        api.MapGet("/tradingapi/market/{marketId}/knockout/mindistance", (int marketId) =>
            state.Price(marketId) is { } p ? Json(new ApiMarketKnockoutMinDistanceDTO { KnockoutMinDistance = p.Market.Spread * 10 }) : Error(404, 404, "Unknown market."));

        // News.
        HeadlinesResponseDTO Headlines(IEnumerable<NewsItem> items, int max) => new()
        {
            Headlines = items.Take(max > 0 ? max : 25).Select((n, i) => new HeadlineDTO { StoryId = n.StoryId, Headline = n.Headline, PublishDate = DateTime.UtcNow.Date.AddHours(-i) }).ToList()
        };
        api.MapGet("/tradingapi/news/newsheadlines", (string region, int maxResults) =>
            Json(Headlines(news.Where(n => string.IsNullOrEmpty(region) || string.Equals(n.Region, region, StringComparison.OrdinalIgnoreCase)), maxResults)));
        api.MapGet("/tradingapi/news/marketreportheadlines", (int marketId, int? maxResults) => Json(Headlines(news.Where(n => n.MarketId == marketId), maxResults ?? 25)));
        api.MapGet("/tradingapi/news/story", (int storyId) =>
            news.FirstOrDefault(n => n.StoryId == storyId) is { } n ? Json(new StoryResponseDTO { Story = n.Story, StoryInHtml = $"<p>{n.Story}</p>" }) : Error(404, 404, "Unknown story."));

        // Preferences, per user; no keys (the app sends an empty "preferences=") means all of them.
        api.MapGet("/tradingapi/v2/preference", (HttpContext c) =>
        {
            var keys = c.Request.Query["preferences"].SelectMany(v => v.Split(',', StringSplitOptions.RemoveEmptyEntries)).ToList();
            var user = U(c);
            lock (user) return Json(new PreferencesCollectionDTO { Preferences = user.Preferences.Where(p => keys.Count == 0 || keys.Contains(p.Key)).Select(p => new PreferenceDTO { Key = p.Key, Value = p.Value }).ToList() });
        });
        api.MapPost("/tradingapi/v2/preference/save", async (HttpContext c) =>
        {
            var saved = await Body<PreferencesCollectionDTO>(c.Request);
            var user = U(c);
            lock (user) foreach (var p in saved?.Preferences ?? []) user.Preferences[p.Key] = p.Value;
            return Results.Ok();
        });

        // Push registration: the user's devices and their push tokens.
        api.MapPost("/Recipient/RegisterDevice", async (HttpContext c) =>
        {
            var request = await Body<RegistrationRequest>(c.Request);
            var user = U(c);
            lock (user) user.PushTokens[request.DeviceId] = request.Token;
            return Json(new ApiErrorResponseDTO { HttpStatus = 200 });
        });
        api.MapPost("/Recipient/UpdateToken", async (HttpContext c) =>
        {
            var request = await Body<RegistrationUpdateTokenRequest>(c.Request);
            var user = U(c);
            lock (user) user.PushTokens[request.DeviceId] = request.Token;
            return Json(new ApiErrorResponseDTO { HttpStatus = 200 });
        });
        api.MapPost("/Recipient/UnRegisterDevice", async (HttpContext c) =>
        {
            var request = await Body<RegistrationUpdateTokenRequest>(c.Request);
            var user = U(c);
            lock (user) user.PushTokens.Remove(request.DeviceId);
            return Json(new ApiErrorResponseDTO { HttpStatus = 200 });
        });

        // Smart signals.
        // A from (ticks) answers only the signals that changed since then.
        api.MapGet("/tradingapi/v2/pm/signals", (HttpContext c, int? maxResults, long? from) =>
        {
            var states = c.Request.Query["states"].SelectMany(v => v.Split(',')).Select(s => Enum.TryParse<SignalStatus>(s, true, out var st) ? st : 0).ToList();
            var user = U(c);
            var found = signals.Where(s => (states.Count == 0 || states.Contains(s.StatusId)) && (from == null || s.TransitionTime.Ticks >= from)).Take(maxResults ?? 20).Select(s =>
            {
                var copy = JsonConvert.DeserializeObject<SignalDTO>(JsonConvert.SerializeObject(s));
                lock (user) copy.AvailableMarkets?.ForEach(m => m.MyFavourite = user.FavouriteSignals.Contains((m.Id, s.SignalId)));
                return copy;
            });
            return Json(new SignalsResponseDTO { Signals = found.ToList() });
        });
        api.MapPost("/tradingapi/v2/pm/signals/favourites/save", async (HttpContext c) =>
        {
            var favourites = await Body<FavouriteSignalsDTO>(c.Request);
            var user = U(c);
            lock (user) foreach (var f in favourites?.FavouriteSignals ?? []) user.FavouriteSignals.Add((f.MarketId, f.SignalId));
            return Json(new ApiSaveFavoriteSignalsResponseDTO());
        });

        // Price alerts.
        api.MapGet("/tradingapi/pricealert", (HttpContext c) => Json(new PriceAlertResponse
        {
            Details = [new PriceAlertDetailsDTO { MaximumAlerts = 50 }],
            Alert = state.Alerts(U(c)).Select(a => new AlertDTO
            {
                AlertId = a.AlertId, AlertType = "GENERAL", StatusChangeTime = a.TriggeredAt ?? a.Created,
                TargetPrice = a.Target, Direction = a.Rising ? "Rising" : "Falling", ExpiryDateTime = a.Expiry,
                Market = new AlertMarketDTO { MarketId = a.MarketId, MarketStatus = new AlertMarketStatus(a.Triggered ? "Triggered" : "Active", false) },
                OcoOrderDetails = new OcoOrdersDetails { OcoOrders = [new OcoOrderDTO { PriceAlertId = a.AlertId, BidPrice = a.Target, OfferPrice = a.Target, Direction = a.Rising ? "Rising" : "Falling" }] }
            }).ToList()
        }));
        api.MapPost("/tradingapi/pricealert", async (HttpContext c) =>
        {
            var alert = await Body<PriceAlertRequestDTO>(c.Request);
            var target = AlertTarget(alert);
            if (state.Price(alert?.MarketId ?? 0) is not { } price || target == null) return Error(400, 400, "An alert needs a known market and a target price.");
            if (state.Alerts(U(c)).Count >= 50) return Error(400, 12009, "The price alert limit is reached.");
            return Json(new ApiPriceAlertResponseDTO { AlertId = state.AddAlert(U(c), price.Market.Id, target.Value, AlertRising(alert, price, target.Value),
                alert.ExpiryDateTimeSpecified ? alert.ExpiryDateTime : null).AlertId });
        });
        api.MapPut("/tradingapi/pricealert", async (HttpContext c) =>
        {
            var alert = await Body<PriceAlertRequestDTO>(c.Request);
            var target = AlertTarget(alert);
            var rising = target != null && state.Price(alert.MarketId) is { } price ? AlertRising(alert, price, target.Value) : (bool?)null;
            return state.UpdateAlert(U(c), alert?.AlertId ?? 0, target, rising, false, alert?.ExpiryDateTimeSpecified == true ? alert.ExpiryDateTime : null)
                ? Results.Ok() : Error(404, 404, "Unknown alert.");
        });
        api.MapDelete("/tradingapi/pricealert/{alertId}", (HttpContext c, int alertId) =>
            state.UpdateAlert(U(c), alertId, null, null, true) ? Results.Ok() : Error(404, 404, "Unknown alert."));

        MapTradesAndOrders(api, state, U);
        MapDma(api, state, U);
    }

    /// <summary>ITradesAndOrdersEndpoint and ISimulateTradesAndOrdersEndpoint.</summary>
    private static void MapTradesAndOrders(RouteGroupBuilder api, TradingState state, Func<HttpContext, User> U)
    {
        api.MapPost("/tradingapi/v2/order", async (HttpContext c) =>
        {
            var request = await Body<OrderV2RequestDTO>(c.Request);
            var requestId = request?.RequestId ?? Guid.NewGuid();
            var transactionId = request?.TransactionId ?? requestId;
            var user = state.AccountUser(U(c), request?.TradingAccountId);
            return Try(() =>
            {
                // A simulated order is only costed, never placed.
                foreach (var item in request?.Simulation == true ? request.OrderRequests ?? [] : [])
                    state.SimulateOrder(user, item.MarketId ?? request.MarketId, item.OrderDirectionId != OrderDirectionType.Sell, item.OrderTypeId ?? OrderV2Type.Market,
                        item.Quantity ?? 0, item.Level, transactionId);
                foreach (var item in request?.Simulation == true ? [] : request?.OrderRequests ?? [])
                {
                    var type = request.RequestTypeId ?? ExecutionVenueRequestType.PlaceOrder;
                    var tradingAccountId = item.TradingAccountId ?? request.TradingAccountId;
                    if (type == ExecutionVenueRequestType.CancelOrder) state.CancelOrder(user, (int)(item.OrderId ?? 0), transactionId);
                    else if (type == ExecutionVenueRequestType.AmendOrder) state.AmendOrder(user, (int)(item.OrderId ?? 0), item.Level, item.Quantity, transactionId);
                    else if (type != ExecutionVenueRequestType.PlaceOrder) throw new ArgumentException($"Request type {type} is not served.");
                    else if (item.ExecutionPolicyId == ExecutionPolicyType.RequestForQuote)
                        state.RequestQuote(user, tradingAccountId, item.MarketId ?? request.MarketId, item.OrderDirectionId != OrderDirectionType.Sell, item.Quantity ?? 0, transactionId);
                    else if (item.ExecutionPolicyId == ExecutionPolicyType.TradeAgainstQuote) state.TradeAgainstQuote(user, request.QuoteId ?? 0, item.Level, transactionId);
                    else
                        state.PlaceOrder(user, tradingAccountId, item.MarketId ?? request.MarketId, item.OrderDirectionId != OrderDirectionType.Sell, item.OrderTypeId ?? OrderV2Type.Market,
                            item.Quantity ?? 0, item.Level, item.PositionId, transactionId);
                }
                return Json(new ApiPlaceOrderResponseDTO { RequestId = requestId, Status = PlaceOrderStatus.Success });
            }, reason => Json(new ApiPlaceOrderResponseDTO { RequestId = requestId, Status = PlaceOrderStatus.Failure, Reason = reason }));
        });
        api.MapPost("/tradingapi/order/newtradeorder", async (HttpContext c) =>
        {
            var trade = await Body<NewTradeOrderRequestDTO>(c.Request);
            return TradeReply(() => PlaceTrade(state, state.AccountUser(U(c), trade.TradingAccountId), trade, trade.Close));
        });
        api.MapPost("/tradingapi/order/updatetradeorder", async (HttpContext c) =>
        {
            var update = await Body<UpdateTradeOrderRequestDTO>(c.Request);
            return TradeReply(() =>
            {
                var transactionId = Guid.NewGuid();
                var user = state.AccountUser(U(c), update.TradingAccountId);
                state.SetPositionOrder(user, update.OrderId, OrderV2Type.Stop, update.IfDone?.FirstOrDefault()?.Stop?.TriggerPrice, transactionId);
                state.SetPositionOrder(user, update.OrderId, OrderV2Type.Limit, update.IfDone?.FirstOrDefault()?.Limit?.TriggerPrice, transactionId);
                return state.Orders(user).First(o => o.OrderId == update.OrderId);
            });
        });
        api.MapPost("/tradingapi/order/newstoplimitorder", async (HttpContext c) =>
        {
            var order = await Body<NewStopLimitOrderRequestDTO>(c.Request);
            return TradeReply(() =>
            {
                var isBuy = IsBuy(order.Direction);
                var price = state.Price(order.MarketId) ?? throw new ArgumentException($"Unknown market {order.MarketId}.");
                var current = isBuy ? price.Offer : price.Bid;
                var type = order.TriggerPrice > current == isBuy ? OrderV2Type.Stop : OrderV2Type.Limit;
                var (stop, limit) = (order.IfDone?.FirstOrDefault()?.Stop?.TriggerPrice, order.IfDone?.FirstOrDefault()?.Limit?.TriggerPrice);
                return state.PlaceOrder(state.AccountUser(U(c), order.TradingAccountId), order.TradingAccountId, order.MarketId, isBuy, type, order.Quantity, order.TriggerPrice, null, Guid.NewGuid(), v1: true, stop, limit);
            });
        });
        api.MapPost("/tradingapi/order/updatestoplimitorder", async (HttpContext c) =>
        {
            var order = await Body<UpdateStopLimitOrderRequestDTO>(c.Request);
            return TradeReply(() => state.AmendOrder(state.AccountUser(U(c), order.TradingAccountId), order.OrderId, order.TriggerPrice, order.Quantity, Guid.NewGuid()));
        });
        api.MapPost("/tradingapi/order/cancel", async (HttpContext c) =>
        {
            var cancel = await Body<CancelOrderRequestDTO>(c.Request);
            return TradeReply(() => state.CancelOrder(state.AccountUser(U(c), cancel.TradingAccountId), cancel.OrderId, Guid.NewGuid()));
        });
        api.MapPost("/tradingapi/order/simulate/newtradeorder", async (HttpContext c) =>
        {
            var trade = await Body<NewTradeOrderRequestDTO>(c.Request);
            var user = state.AccountUser(U(c), trade.TradingAccountId);
            var account = state.Account(user, trade.TradingAccountId);
            var m = state.Margin(user, account.TradingAccountId);
            var price = state.Price(trade.MarketId);
            var added = price == null ? 0 : trade.Quantity * (IsBuy(trade.Direction) ? price.Offer : price.Bid) * TradingState.MarginFactor * state.Rate(TradingState.MarketCurrency(price.Market), account.Currency);
            return Json(new ApiSimulateTradeOrderResponseDTO
            {
                Status = price == null || added > m.Tradeable ? 2 : 1, ActualCash = m.Tradeable, SimulatedCash = m.Tradeable - added, CurrencyId = TradingState.CurrencyId(account.Currency),
                ActualTotalMarginRequirement = m.Margin, SimulatedTotalMarginRequirement = m.Margin + added
            });
        });

        api.MapGet("/tradingapi/v2/order/{orderId}", (HttpContext c, int orderId) =>
        {
            var user = U(c);
            var order = state.Orders(user).FirstOrDefault(o => o.OrderId == orderId);
            if (order == null) return Error(404, 404, $"Unknown order {orderId}.");
            var position = state.Positions(user).FirstOrDefault(p => p.PositionId == orderId);
            // A trade carries the working stop and limit orders on its position.
            var working = state.Orders(user).Where(o => o.PositionId == orderId && o.Status == OrderStatus.Accepted).ToList();
            var ifDone = new ApiIfDoneDTO { Stop = working.Where(o => o.Type == OrderV2Type.Stop).Select(StopLimit).FirstOrDefault(), Limit = working.Where(o => o.Type == OrderV2Type.Limit).Select(StopLimit).FirstOrDefault() };
            return Json(order.Type == OrderV2Type.Market
                ? new GetOrderResponseDTO { TradeOrder = Fill(new ApiTradeOrderDTO { CreatedDateTimeUTC = order.Created, IfDone = [ifDone] }, order, position?.Quantity ?? 0) }
                : new GetOrderResponseDTO { StopLimitOrder = StopLimit(order) });
        });
        api.MapPost("/tradingapi/order/activeorders", async (HttpContext c) =>
        {
            var request = await Body<ListActiveOrdersRequestDTO>(c.Request);
            var user = state.AccountUser(U(c), request?.TradingAccountId);
            var orders = state.Orders(user).Where(o => o.Status == OrderStatus.Accepted && (request?.TradingAccountId is null || o.TradingAccountId == request.TradingAccountId))
                .Select(o => new ApiActiveOrderDTO { TypeId = (OrderType)(int)o.Type, StopLimitOrder = StopLimit(o) });
            var positions = state.Positions(user).Where(p => request?.TradingAccountId is null || p.TradingAccountId == request.TradingAccountId)
                .Select(p => new ApiActiveOrderDTO { TypeId = OrderType.Trade, TradeOrder = Fill(new ApiTradeOrderDTO { CreatedDateTimeUTC = p.Opened }, state.Orders(user).First(o => o.OrderId == p.PositionId), p.Quantity) });
            return Json(new ListActiveOrdersResponseDTO { ActiveOrders = (request?.IncludeOrders == false ? [] : orders).Concat(request?.IncludePositions == false ? [] : positions).Take(request?.MaxResults ?? 500).ToArray() });
        });
        api.MapGet("/tradingapi/v2/fix/orders/openPositions", (HttpContext c) =>
        {
            var user = U(c);
            var orders = state.Orders(user);
            return Json(new ListOpenPositionsResponseDTO
            {
                OpenPositions = state.Positions(user).Select(p => new ApiOpenPositionDTO
                {
                    OrderId = p.PositionId, MarketId = p.MarketId, MarketName = state.Price(p.MarketId)?.Market.Name, Direction = p.IsBuy ? Direction.Buy : Direction.Sell,
                    Quantity = p.Quantity, Price = p.Price, TradingAccountId = p.TradingAccountId, Currency = state.Account(user, p.TradingAccountId).Currency,
                    Status = (int)OrderStatus.Open, CreatedDateTimeUTC = p.Opened, LastChangedDateTimeUTC = p.Opened,
                    StopOrder = orders.Where(o => o.PositionId == p.PositionId && o.Status == OrderStatus.Accepted && o.Type == OrderV2Type.Stop).Select(StopLimit).FirstOrDefault(),
                    LimitOrder = orders.Where(o => o.PositionId == p.PositionId && o.Status == OrderStatus.Accepted && o.Type == OrderV2Type.Limit).Select(StopLimit).FirstOrDefault()
                }).ToList()
            });
        });
        api.MapGet("/tradingapi/v2/orders", (HttpContext c) => Json(state.Orders(U(c)).Where(o => o.Status == OrderStatus.Accepted).Select(o => new ApiOrderV2DTO
        {
            OrderId = o.OrderId, MarketId = o.MarketId, MarketName = state.Price(o.MarketId)?.Market.Name, OrderDirectionId = o.IsBuy ? OrderDirectionType.Buy : OrderDirectionType.Sell,
            OrderTypeId = o.Type, Quantity = o.Quantity, OriginalQuantity = o.OriginalQuantity, Level = o.Level, StatusId = o.Status, OrderExpiryId = (int)OrderExpiryType.GTC,
            ClientAccountId = o.ClientAccountId, CurrencyId = TradingState.CurrencyId(state.Account(U(c), o.TradingAccountId).Currency), RequestId = o.TransactionId, TransactionId = o.TransactionId
        }).ToList()));
        api.MapGet("/v2/positions", (HttpContext c) =>
        {
            var query = Query<GetPositionsV2RequestDTO>(c.Request);
            return Json(state.Positions(U(c)).Take(query.Limit ?? 500).Select(p => new ApiPositionV2DTO
            {
                PositionId = p.PositionId, MarketId = p.MarketId, MarketName = state.Price(p.MarketId)?.Market.Name, DirectionId = p.IsBuy ? PositionDirection.Long : PositionDirection.Short,
                Quantity = p.Quantity, OriginalPrice = p.Price, BookCost = p.Price * p.Quantity, DateOpenedUtc = p.Opened, ClientAccountId = p.ClientAccountId,
                CurrencyId = TradingState.CurrencyId(state.Account(U(c), p.TradingAccountId).Currency)
            }).ToList());
        });
        api.MapGet("/tradingapi/order/tradehistory", (HttpContext c, int tradingAccountId, int? maxResults) => Json(new ListTradeHistoryResponseDTO
        {
            SupplementalOpenOrders = [],
            TradeHistory = state.Fills(U(c)).Where(f => f.TradingAccountId == tradingAccountId).Take(maxResults ?? 50).Select(f => new ApiTradeHistoryDTO
            {
                OrderId = f.OrderId, MarketId = f.MarketId, MarketName = state.Price(f.MarketId)?.Market.Name, Direction = f.IsBuy ? Direction.Buy : Direction.Sell,
                Quantity = f.Quantity, OriginalQuantity = f.Quantity, Price = f.Price, TradingAccountId = f.TradingAccountId, CurrencyId = TradingState.CurrencyId(state.Account(U(c), f.TradingAccountId).Currency), Currency = state.Account(U(c), f.TradingAccountId).Currency,
                OrderStatus = OrderStatus.Closed, OrderType = OrderType.Trade, LastChangedDateTimeUTC = f.Time, ExecutedDateTimeUTC = f.Time, CreatedDateTimeUTC = f.Time,
                OpeningOrderIds = f.Action == FillPositionActionType.Open ? [] : [f.PositionId], RealisedPnl = f.RealisedPnl, RealisedPnlCurrency = state.Account(U(c), f.TradingAccountId).Currency
            }).ToList()
        }));
        api.MapGet("/v2/tradehistory", (HttpContext c) =>
        {
            var query = Query<GetTradeHistoryV2RequestDTO>(c.Request);
            var pageSize = query.PageSize ?? 50;
            return Json(state.Fills(U(c)).Where(f => InRange(f.Time, query.StartDateTime, query.EndDateTime)).Skip(Math.Max((query.Page ?? 1) - 1, 0) * pageSize).Take(pageSize).Select(f => new ApiTradeHistoryV2DTO
            {
                MarketId = f.MarketId, MarketName = state.Price(f.MarketId)?.Market.Name, TradeDateTimeUtc = f.Time, RequestId = f.TransactionId, ClientAccountId = U(c).ClientAccountId,
                PositionId = f.PositionId, FillQuantity = f.Quantity, FillPrice = f.Price, FillActionType = f.Action, RealizedPnL = f.RealisedPnl,
                PositionDirectionId = f.IsBuy == (f.Action == FillPositionActionType.Open) ? PositionDirection.Long : PositionDirection.Short,
                CurrencyId = TradingState.CurrencyId(state.Account(U(c), f.TradingAccountId).Currency)
            }).ToList());
        });
        api.MapGet("/tradingapi/order/stoplimitorderhistory", (HttpContext c, int tradingAccountId, int? maxResults) => Json(new ListStopLimitOrdersHistoryResponseDTO
        {
            StopLimitOrderHistory = state.Orders(U(c)).Where(o => o.TradingAccountId == tradingAccountId && o.Type != OrderV2Type.Market && o.Status != OrderStatus.Accepted)
                .OrderByDescending(o => o.Changed).Take(maxResults ?? 50).Select(o => new ApiStopLimitOrderHistoryDTO
                {
                    OrderId = o.OrderId, MarketId = o.MarketId, MarketName = state.Price(o.MarketId)?.Market.Name, Direction = o.IsBuy ? Direction.Buy : Direction.Sell,
                    OriginalQuantity = o.OriginalQuantity, Price = o.FillPrice, TriggerPrice = o.Level ?? 0, TradingAccountId = o.TradingAccountId, OrderType = (OrderType)(int)o.Type,
                    OrderApplicability = OrderApplicability.GoodTillCancelled, Currency = state.Account(U(c), o.TradingAccountId).Currency, OrderStatus = o.Status,
                    LastChangedDateTimeUTC = o.Changed, CreatedDateTimeUTC = o.Created
                }).ToList()
        }));
        api.MapGet("/v2/orderhistory", (HttpContext c) =>
        {
            var query = Query<GetOrderHistoryV2RequestDTO>(c.Request);
            var pageSize = query.PageSize ?? 50;
            return Json(state.Orders(U(c)).Where(o => o.Type != OrderV2Type.Market && o.Status != OrderStatus.Accepted && InRange(o.Created, query.StartDateTime, query.EndDateTime)).OrderByDescending(o => o.Changed)
                .Skip(Math.Max((query.Page ?? 1) - 1, 0) * pageSize).Take(pageSize).Select(o => new ApiOrderHistoryV2DTO
                {
                    OrderId = o.OrderId, MarketId = o.MarketId, MarketName = state.Price(o.MarketId)?.Market.Name, CreatedDateTimeUtc = o.Created,
                    DirectionId = o.IsBuy ? OrderDirectionType.Buy : OrderDirectionType.Sell, OriginalQuantity = o.OriginalQuantity, TriggerPrice = o.Level, ExpiryTypeId = OrderExpiryType.GTC,
                    StatusId = o.Status, OrderTypeId = o.Type, ClientAccountId = o.ClientAccountId, FilledQuantity = o.FillPrice == null ? 0 : o.Quantity, FillLevel = (double)(o.FillPrice ?? 0),
                    CurrencyId = TradingState.CurrencyId(state.Account(U(c), o.TradingAccountId).Currency)
                }).ToList());
        });
    }

    /// <summary>IDMAEndpoint: orders by client order id, filled or waiting as the other orders are.</summary>
    private static void MapDma(RouteGroupBuilder api, TradingState state, Func<HttpContext, User> U)
    {
        var clientOrderIds = new System.Collections.Concurrent.ConcurrentDictionary<int, string>();
        Dma.DTO.ExecutionReport Report(Order o) => new()
        {
            TradingAccountId = o.TradingAccountId, ClientOrderId = clientOrderIds.GetValueOrDefault(o.OrderId, o.OrderId.ToString()), OrderId = o.OrderId.ToString(), MarketId = o.MarketId,
            Symbol = state.Price(o.MarketId)?.Market.Name, Direction = o.IsBuy ? Dma.Enums.Direction.Buy : Dma.Enums.Direction.Sell,
            OrderType = o.Type switch { OrderV2Type.Market => Dma.Enums.OrderType.Market, OrderV2Type.Limit => Dma.Enums.OrderType.Limit, _ => Dma.Enums.OrderType.StopLimit },
            OrderQuantity = o.OriginalQuantity, Price = o.Level, StopPrice = o.Type == OrderV2Type.Stop ? o.Level : null, TimeInForce = Dma.Enums.TimeInForce.GoodTillCancelled,
            OrderStatus = o.Status switch { OrderStatus.Accepted => Dma.Enums.OrderStatus.New, OrderStatus.Cancelled => Dma.Enums.OrderStatus.Canceled, _ => Dma.Enums.OrderStatus.Filled },
            ExecType = o.Status switch { OrderStatus.Accepted => Dma.Enums.ExecType.New, OrderStatus.Cancelled => Dma.Enums.ExecType.Canceled, _ => Dma.Enums.ExecType.Filled },
            LastQuantity = o.FillPrice == null ? 0 : o.Quantity, LastPrice = o.FillPrice ?? 0, AveragePrice = o.FillPrice ?? 0, CumulativeQuantity = o.FillPrice == null ? 0 : o.Quantity,
            LeavesQuantity = o.Status == OrderStatus.Accepted ? o.Quantity : 0, TransactionDateTime = o.Changed
        };
        api.MapPost("/dma/neworder", async (HttpContext c) =>
        {
            var order = (await Body<Dma.DTO.Request.DMAOrderRequestDTO>(c.Request))?.Order;
            return Try(() =>
            {
                var type = order.OrderType switch { Dma.Enums.OrderType.Market => OrderV2Type.Market, Dma.Enums.OrderType.Limit => OrderV2Type.Limit, _ => OrderV2Type.Stop };
                var placed = state.PlaceOrder(U(c), order.TradingAccountId, order.MarketId, order.Direction == Dma.Enums.Direction.Buy, type, order.Quantity,
                    type == OrderV2Type.Stop ? order.StopPrice : order.Price, null, Guid.NewGuid());
                clientOrderIds[placed.OrderId] = order.ClientOrderId;
                return Json(new Dma.DTO.Response.DMAOrderResponseDTO { Success = true, ExecutionReport = Report(placed) });
            }, reason => Json(new Dma.DTO.Response.DMAOrderResponseDTO { Success = false, StatusReasonDescription = reason }));
        });
        api.MapGet("/dma/getactiveorders", (HttpContext c, int tradingAccountId) => Json(new Dma.DTO.Response.DMAOrdersResponseDTO
        {
            Success = true, ExecutionReports = state.Orders(U(c)).Where(o => o.TradingAccountId == tradingAccountId && o.Status == OrderStatus.Accepted).Select(Report).ToList()
        }));
        api.MapGet("/dma/gethistoricalorders", (HttpContext c, int tradingAccountId, long from) => Json(new Dma.DTO.Response.DMAOrdersResponseDTO
        {
            Success = true, ExecutionReports = state.Orders(U(c)).Where(o => o.TradingAccountId == tradingAccountId && o.Status != OrderStatus.Accepted && InRange(o.Changed, from > 1e11 ? from / 1000 : from, null)).Select(Report).ToList()
        }));
        api.MapPost("/dma/cancelorder", async (HttpContext c) =>
        {
            var cancel = await Body<Dma.DTO.Request.DMACancelOrderRequestDTO>(c.Request);
            var order = state.Orders(U(c)).FirstOrDefault(o => clientOrderIds.GetValueOrDefault(o.OrderId, o.OrderId.ToString()) == cancel?.ClientOrderId && o.Status == OrderStatus.Accepted);
            if (order == null) return Json(new Dma.DTO.Response.DMACancelledOrderResponseDTO { CancelClientOrderId = cancel?.CancelClientOrderId, CancelRejectReasonText = "No working order." });
            var cancelled = state.CancelOrder(U(c), order.OrderId, Guid.NewGuid());
            return Json(new Dma.DTO.Response.DMACancelledOrderResponseDTO { Success = true, CancelSuccess = true, CancelClientOrderId = cancel.CancelClientOrderId, CancelledExecutionReport = Report(cancelled) });
        });
        api.MapPost("/order/newtradeorder", async (HttpContext c) =>
        {
            var close = await Body<Dma.DTO.Request.DMACloseTradeRequestDTO>(c.Request);
            return TradeReply(() => PlaceTrade(state, U(c), new NewTradeOrderRequestDTO
            {
                MarketId = close.MarketId, Direction = close.Direction, Quantity = close.Quantity, TradingAccountId = close.TradingAccountId
            }, close.Close?.ToArray()));
        });
    }

    /// <summary>A market trade: closes the positions named in <paramref name="close"/> (up to its quantity), else opens one with its stop/limit
    /// (a knockout market's with its knockout level, the stop: a Bull level below the price, a Bear level above it). Unhedged
    /// (<see cref="PositionMethod.LongOrShortOnly"/>) it first closes the account's positions of the other side on its market, oldest first,
    /// up to its quantity, and opens the rest (answered as the trade of the position it reduced, when it opened none); hedged it opens beside them.</summary>
    private static Order PlaceTrade(TradingState state, User user, NewTradeOrderRequestDTO trade, int[] close)
    {
        var transactionId = Guid.NewGuid();
        var isBuy = IsBuy(trade.Direction);
        if (close is { Length: > 0 } && trade.QuoteId is { } quoteId) return state.CloseAgainstQuote(user, quoteId, close[0], transactionId);
        var netted = close is not { Length: > 0 } && trade.PositionMethodId == (int)PositionMethod.LongOrShortOnly;
        if (netted)
            close = [.. state.Positions(user).Where(p => p.TradingAccountId == state.Account(user, trade.TradingAccountId).TradingAccountId && p.MarketId == trade.MarketId
                && p.IsBuy != isBuy).Select(p => p.PositionId)];
        if (close is { Length: > 0 })
        {
            Order last = null;
            var left = trade.Quantity;
            foreach (var position in state.Positions(user).Where(p => close.Contains(p.PositionId)).OrderBy(p => p.Opened).TakeWhile(_ => !netted || left > 0))
            {
                var quantity = left > 0 ? Math.Min(left, position.Quantity) : position.Quantity;
                last = state.PlaceOrder(user, position.TradingAccountId, position.MarketId, !position.IsBuy, OrderV2Type.Market, quantity, null, position.PositionId, transactionId);
                left -= quantity;
            }
            if (!netted) return last ?? throw new ArgumentException("No open position to close.");
            if (last != null && left <= 0) return state.Orders(user).First(o => o.OrderId == last.PositionId);
            trade.Quantity = left;
        }
        if (state.Price(trade.MarketId) is { Market.Knockout: true } knockout)
        {
            var level = trade.IfDone?.FirstOrDefault()?.Stop?.TriggerPrice ?? throw new ArgumentException("A knockout trade needs its knockout level.");
            var bull = knockout.Market.BullBear == "Bull";
            if (level < knockout.Price != bull) throw new ArgumentException($"A {knockout.Market.BullBear} knockout level must be {(bull ? "below" : "above")} the price.");
        }
        var order = state.PlaceOrder(user, trade.TradingAccountId, trade.MarketId, isBuy, OrderV2Type.Market, trade.Quantity, null, null, transactionId);
        state.SetPositionOrder(user, order.OrderId, OrderV2Type.Stop, trade.IfDone?.FirstOrDefault()?.Stop?.TriggerPrice, transactionId);
        state.SetPositionOrder(user, order.OrderId, OrderV2Type.Limit, trade.IfDone?.FirstOrDefault()?.Limit?.TriggerPrice, transactionId);
        return order;
    }

    private static IResult TradeReply(Func<Order> act) => Try(() =>
    {
        var order = act();
        return Json(new ApiTradeOrderResponseDTO
        {
            Status = 1, OrderId = order.OrderId,
            Orders = [new ApiOrderResponseDTO { OrderId = order.OrderId, Status = (int)order.Status, OrderTypeId = (int)order.Type, Price = order.FillPrice ?? order.Level ?? 0, Quantity = order.Quantity, TriggerPrice = order.Level ?? 0 }]
        });
    }, reason => Json(new ApiTradeOrderResponseDTO { Status = 4, ErrorMessage = reason }));

    private static IResult Try(Func<IResult> act, Func<string, IResult> refused)
    {
        try { return act(); }
        catch (ArgumentException e) { return refused(e.Message); }
    }

    private static T Fill<T>(T dto, Order o, decimal quantity) where T : ApiOrderDTO
    {
        dto.OrderId = o.OrderId; dto.MarketId = o.MarketId; dto.Direction = o.IsBuy ? Direction.Buy : Direction.Sell; dto.Quantity = quantity; dto.OriginalQuantity = o.OriginalQuantity;
        dto.Price = o.FillPrice ?? o.Level; dto.TradingAccountId = o.TradingAccountId; dto.OrderStatus = quantity > 0 ? OrderStatus.Open : o.Status;
        dto.OrderType = (OrderType)(int)o.Type; dto.LastChangedDateTimeUTC = o.Changed; dto.ExecutedDateTimeUTC = o.FillPrice == null ? null : o.Changed;
        return dto;
    }

    private static ApiStopLimitOrderDTO StopLimit(Order o)
    {
        var dto = Fill(new ApiStopLimitOrderDTO { TriggerPrice = o.Level, Guaranteed = o.Guaranteed, ParentOrderId = o.PositionId, Applicability = "GTC" }, o, o.Quantity);
        dto.OrderStatus = o.Status;
        dto.IfDone = o.IfDoneStop == null && o.IfDoneLimit == null ? null : [new ApiIfDoneDTO { Stop = IfDone(o, OrderV2Type.Stop, o.IfDoneStop), Limit = IfDone(o, OrderV2Type.Limit, o.IfDoneLimit) }];
        return dto;
    }

    /// <summary>A waiting order's if-done stop or limit: pending, for the order's quantity on the other side, until the order fills.</summary>
    private static ApiStopLimitOrderDTO IfDone(Order o, OrderV2Type type, decimal? level) => level == null ? null : StopLimit(new Order
    {
        ClientAccountId = o.ClientAccountId, TradingAccountId = o.TradingAccountId, MarketId = o.MarketId, PositionId = o.OrderId, IsBuy = !o.IsBuy, Type = type,
        Status = OrderStatus.Pending, Quantity = o.Quantity, OriginalQuantity = o.Quantity, Level = level, Created = o.Created, Changed = o.Changed
    });

    /// <summary>
    /// The user's account information; a linked account's own links lead back to the logged-on user only (the session's).
    /// </summary>
    private static T AccountInformation<T>(User user, TradingState state, User loggedOn = null) where T : AccountInformationResponseDTO, new() => new()
    {
        LegalParties = [new LegalPartiesDTO { PartyId = user.ClientAccountId, PersonalEmailAddress = user.Email, IsPiisProvided = !user.PiiDue }],
        AccountHolders = [],
        ClientAccounts = [new ClientAccountDTO
        {
            ClientAccountId = user.ClientAccountId, ContractId = user.ClientAccountId, ClientAccountCurrency = user.TradingAccounts[0].Currency, CultureId = 1, AccountOperatorId = 1, IsMiFidRegulator = user.PiiDue,
            AccountGroupName = user.Demo ? "Demo" : "Live", ClientAccountCreationDate = new ClientAccountCreationDateDTO { Seconds = 1700000000 }
        }],
        TradingAccounts = user.TradingAccounts.Select(a => new TradingAccountDTO
        {
            ClientAccountId = user.ClientAccountId, TradingAccountId = a.TradingAccountId, TradingAccountType = a.Type, TradingAccountStatus = user.Suspended ? TradingAccountStatus.Closed : TradingAccountStatus.Open,
            TradingAccountCode = $"{(user.Demo ? "DM" : "LV")}{a.TradingAccountId}", TradingAccountName = $"{a.Type} {(user.Demo ? "demo" : "live")}"
        }).ToList(),
        AccountOperators = [new AccountOperatorDTO { AccountOperatorId = 1, Is2FaEnabledAo = user.TwoFactor || user.TwoFactorRequired, DaysUntilExpiryForDemo = user.Demo ? 30 : 0 }],
        Contracts = [new ContractDTO { ContractId = user.ClientAccountId, IsNIGO = user.Nigo, ClientAccountId = user.ClientAccountId, ContractType = user.Demo ? 1 : 0 }],
        Restrictions = user.CloseOnly ? [new RestrictionsDTO { ClientAccountId = user.ClientAccountId, CloseOnly = true }] : [],
        LinkedClientAccounts = state.LinkedUsers(user).Where(linked => loggedOn == null || linked == loggedOn && user != loggedOn).Select(linked =>
        {
            var account = AccountInformation<LinkedAccountInformationResponseDTO>(linked, state, loggedOn ?? user);
            account.LogonUser = new LogonUserDTO { LogonUserName = linked.UserName };
            return account;
        }).ToList()
    };

    private static decimal? AlertTarget(PriceAlertRequestDTO alert) =>
        alert?.TargetPrice ?? alert?.OcoOrderDetails?.OcoOrders?.Select(o => o.BidPrice ?? o.OfferPrice).FirstOrDefault(p => p != null);

    private static bool AlertRising(PriceAlertRequestDTO alert, MarketPrice price, decimal target)
    {
        var direction = alert.Direction ?? alert.OcoOrderDetails?.OcoOrders?.FirstOrDefault()?.Direction;
        return direction == null ? target > price.Bid : direction.StartsWith("Ris", StringComparison.OrdinalIgnoreCase) || direction.Equals("Up", StringComparison.OrdinalIgnoreCase);
    }

    private static bool IsBuy(string direction) => !string.Equals(direction, "sell", StringComparison.OrdinalIgnoreCase);

    private static bool InRange(DateTime time, long? fromSeconds, long? toSeconds) =>
        (fromSeconds is null or 0 || time >= DateTime.UnixEpoch.AddSeconds(fromSeconds.Value)) && (toSeconds is null or 0 || time <= DateTime.UnixEpoch.AddSeconds(toSeconds.Value));

    private static ApiMarketTagDTO Tag(int id, string name) => Tag<ApiMarketTagDTO>(id, name);

    private static T Tag<T>(int id, string name) where T : ApiMarketTagDTO, new() =>
        JObject.FromObject(new { MarketTagId = id, Name = name, Type = 1 }).ToObject<T>(JsonSerializer.Create(Settings));

    private static IResult Json(object value, int status = 200) =>
        Results.Content(JsonConvert.SerializeObject(value, Settings), "application/json", statusCode: status);

    private static IResult Error(int status, int code, string message) =>
        Json(new ApiErrorResponseDTO { HttpStatus = status, ErrorCode = code, ErrorMessage = message }, status);

    private static async Task<T> Body<T>(HttpRequest request) =>
        JsonConvert.DeserializeObject<T>(await new StreamReader(request.Body).ReadToEndAsync(), Settings);

    /// <summary>A DTO sent as query parameters (Refit flattens its properties into name=value pairs).</summary>
    private static T Query<T>(HttpRequest request) =>
        JObject.FromObject(request.Query.ToDictionary(q => q.Key, q => q.Value.ToString())).ToObject<T>(JsonSerializer.Create(Settings));
}
