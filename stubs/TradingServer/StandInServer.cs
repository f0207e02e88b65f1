// Stand-in for the broker's trading and identity servers: newline-delimited JSON requests over TCP on loopback.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading;
using System.Threading.Tasks;

namespace TradingServer
{
    /// <summary>
    /// Answers each line <c>{"id":1,"type":"SignIn","payload":{…}}</c> with
    /// <c>{"id":1,"payload":{…}}</c> or <c>{"id":1,"error":{"code":…,"description":…}}</c>.
    /// </summary>
    public sealed class StandInServer : IDisposable
    {
        private const string ConfirmEmailPath = "/confirm-email?token=";

        private readonly TcpListener _listener;
        private readonly CancellationTokenSource _stop = new CancellationTokenSource();
        private readonly UserDirectory _users = new UserDirectory();
        private readonly BrokerChat _chat = new BrokerChat();
        private readonly PartnerProgram _partners;
        private readonly CopyTrading _copy;
        private readonly Market _market = new Market();
        private readonly PriceAlerts _priceAlerts;
        private readonly AlertSettings _alertSettings;
        private readonly Bonuses _bonuses;
        private readonly BrokerNews _brokerNews;
        private readonly BrokerStatus _brokerStatus = BrokerStatus.FromSettings();
        private readonly MarketDepth _marketDepth;
        private readonly EconomicCalendar _economicCalendar = new EconomicCalendar();
        private readonly Agreements _agreements;
        private readonly TradingCentralTargets _targets;
        private readonly BbspTargets _bbspTargets;
        private readonly AutochartistPatterns _autochartist;
        private readonly Sentiments _sentiments;
        private readonly FeedEvents _feedEvents;
        private readonly TradeStatistics _tradeStatistics;
        private readonly KycProfiles _kycProfiles;
        private readonly CloudWatchlists _cloudWatchlists;
        private readonly TradingBooks _tradingBooks;

        public StandInServer(int port)
        {
            _listener = new TcpListener(IPAddress.Loopback, port);
            _partners = PartnerProgram.FromSettings(_market, _users);
            _copy = new CopyTrading(_users, _market);
            _priceAlerts = new PriceAlerts(_users, _market);
            _alertSettings = new AlertSettings(_users);
            _bonuses = new Bonuses(_users);
            _brokerNews = new BrokerNews(_users);
            _marketDepth = new MarketDepth(_market);
            _agreements = new Agreements(_users);
            _targets = new TradingCentralTargets(_market);
            _bbspTargets = new BbspTargets(_market);
            _autochartist = new AutochartistPatterns(_market);
            _sentiments = new Sentiments(_copy);
            _feedEvents = new FeedEvents(_users, _market, _targets, _autochartist, _economicCalendar, _copy);
            _tradeStatistics = new TradeStatistics(_copy);
            _kycProfiles = new KycProfiles(_users);
            _cloudWatchlists = new CloudWatchlists(_users);
            _tradingBooks = new TradingBooks(_users);
        }

        public int Port => ((IPEndPoint)_listener.LocalEndpoint).Port;

        public void Start()
        {
            _listener.Start();
            _ = AcceptAsync();
        }

        public void Dispose()
        {
            _stop.Cancel();
            _listener.Stop();
        }

        /// <summary>
        /// Runs a command typed at the server's console: <c>reply EMAIL TEXT</c> answers that user's chat as the broker's
        /// support; answers what to print.
        /// </summary>
        public string RunCommand(string line)
        {
            string[] words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length < 3 || words[0] != "reply")
            {
                return "Commands: reply EMAIL TEXT";
            }

            try
            {
                _chat.Reply(_users.UserIdOfEmail(words[1]), words[2]);
                return $"Replied to {words[1]}";
            }
            catch (RequestFailedException exception)
            {
                return exception.Message;
            }
        }

        private async Task AcceptAsync()
        {
            while (!_stop.IsCancellationRequested)
            {
                TcpClient client;
                try
                {
                    client = await _listener.AcceptTcpClientAsync(_stop.Token);
                }
                catch (Exception exception) when (exception is OperationCanceledException || exception is SocketException || exception is ObjectDisposedException)
                {
                    return;
                }

                _ = ServeAsync(client);
            }
        }

        private async Task ServeAsync(TcpClient client)
        {
            using (client)
            {
                NetworkStream stream = client.GetStream();
                var reader = new StreamReader(stream, Encoding.UTF8);
                var writer = new StreamWriter(stream, new UTF8Encoding(false)) { NewLine = "\n", AutoFlush = true };
                try
                {
                    string line;
                    while ((line = await reader.ReadLineAsync(_stop.Token)) != null)
                    {
                        if (line.StartsWith("GET ", StringComparison.Ordinal))
                        {
                            await AnswerHttpAsync(line, reader, writer);
                            return;
                        }

                        await writer.WriteLineAsync(Answer(line, ((IPEndPoint)client.Client.RemoteEndPoint).Address.ToString()));
                    }
                }
                catch (Exception exception) when (exception is IOException || exception is OperationCanceledException)
                {
                }
            }
        }

        /// <summary>
        /// The web server's part: GET of the maintenance document, or of an e-mail confirmation link, which confirms the
        /// e-mail; the connection closes after the answer.
        /// </summary>
        private async Task AnswerHttpAsync(string requestLine, StreamReader reader, StreamWriter writer)
        {
            while (!string.IsNullOrEmpty(await reader.ReadLineAsync(_stop.Token)))
            {
            }

            string target = requestLine.Split(' ')[1];
            string body = target.EndsWith("/maintenance.json", StringComparison.Ordinal) ? _brokerStatus.GetMaintenance().ToJsonString() : null;
            string contentType = "application/json";
            if (target.StartsWith(ConfirmEmailPath, StringComparison.Ordinal) && _users.ConfirmEmail(target.Substring(ConfirmEmailPath.Length)) is string email)
            {
                body = $"Your e-mail {email} is confirmed.";
                contentType = "text/plain; charset=utf-8";
            }

            string status = body == null ? "404 Not Found" : "200 OK";
            body ??= string.Empty;
            await writer.WriteAsync($"HTTP/1.1 {status}\r\nContent-Type: {contentType}\r\nContent-Length: {Encoding.UTF8.GetByteCount(body)}\r\nConnection: close\r\n\r\n{body}");
        }

        private string Answer(string line, string clientAddress)
        {
            var response = new JsonObject();
            try
            {
                JsonObject request = JsonNode.Parse(line)?.AsObject() ?? throw new RequestFailedException("BadRequest", "Empty request");
                response["id"] = request["id"]?.DeepClone();
                JsonObject payload = request["payload"] as JsonObject ?? new JsonObject();
                response["payload"] = Handle((string)request["type"], payload, clientAddress);
            }
            catch (RequestFailedException exception)
            {
                response["error"] = new JsonObject { ["code"] = exception.Code, ["description"] = exception.Message };
            }
            catch (Exception exception) when (exception is JsonException || exception is InvalidOperationException || exception is FormatException)
            {
                response["error"] = new JsonObject { ["code"] = "BadRequest", ["description"] = exception.Message };
            }

            return response.ToJsonString();
        }

        private JsonNode Handle(string type, JsonObject payload, string clientAddress)
        {
            switch (type)
            {
                case "SignUp":
                    JsonObject session = _feedEvents.SignedIn(_users.SignUp((string)payload["email"], (string)payload["password"]), clientAddress);
                    _partners.SignedUp(session, (long?)payload["referrer"]);
                    return session;
                case "SignIn":
                    return _feedEvents.SignedIn(_users.SignIn((string)payload["login"], (string)payload["password"]), clientAddress);
                case "SignInWithToken":
                    return _feedEvents.SignedIn(_users.SignInWithToken((string)payload["authToken"], (string)payload["reconnectToken"]), clientAddress);
                case "SignInWithExternalToken":
                    return _feedEvents.SignedIn(_users.SignInWithExternalToken((string)payload["provider"], (string)payload["token"]), clientAddress);
                case "ResetPassword":
                    _users.ResetPassword((string)payload["login"]);
                    return new JsonObject();
                case "GetAccounts":
                    return _users.GetAccounts((string)payload["authToken"]);
                case "CreateAccount":
                    return _users.CreateAccount((string)payload["authToken"], (bool?)payload["isLive"] ?? false, (string)payload["depositCurrency"],
                                                (int?)payload["leverage"] ?? 0, (decimal?)payload["balance"] ?? 0, (string)payload["accountType"], (bool?)payload["isSwapFree"] ?? false);
                case "RenameAccount":
                    return _users.RenameAccount((string)payload["authToken"], (long?)payload["accountId"] ?? 0, (string)payload["accountName"]);
                case "ToggleAccountHidden":
                    return _users.ToggleAccountHidden((string)payload["authToken"], (long?)payload["accountId"] ?? 0);
                case "DepositDemo":
                    return _users.DepositDemo((string)payload["authToken"], (long?)payload["accountId"] ?? 0, (decimal?)payload["amount"] ?? 0, (string)payload["comment"]);
                case "WithdrawDemo":
                    return _users.WithdrawDemo((string)payload["authToken"], (long?)payload["accountId"] ?? 0, (decimal?)payload["amount"] ?? 0, (string)payload["comment"]);
                case "BookDealProfit":
                    JsonObject booked = _users.BookDealProfit((string)payload["authToken"], (long?)payload["accountId"] ?? 0, (decimal?)payload["profit"] ?? 0);
                    _partners.RecordDeal(_users.UserIdOf((string)payload["authToken"]), (long?)payload["accountId"] ?? 0, (string)payload["symbolName"], (decimal?)payload["volume"] ?? 0);
                    return booked;
                case "GetTradingBook":
                    return _tradingBooks.Get((string)payload["authToken"], (long?)payload["accountId"] ?? 0);
                case "SaveTradingBook":
                    _tradingBooks.Save((string)payload["authToken"], (long?)payload["accountId"] ?? 0, payload["book"] as JsonObject);
                    return new JsonObject();
                case "GetTransactions":
                    return _users.GetTransactions((string)payload["authToken"], (long?)payload["accountId"] ?? 0);
                case "SendEmailConfirmation":
                    (string email, string token) = _users.RequestEmailConfirmation((string)payload["authToken"]);
                    // Nothing is e-mailed here. The message and its confirmation link are only
                    // printed at this server's console, and opening the link reaches
                    // AnswerHttpAsync on the same port, which confirms the e-mail.
                    Console.WriteLine($"E-mail to {email}: confirm your e-mail at http://127.0.0.1:{Port}{ConfirmEmailPath}{token}");
                    return new JsonObject();
                case "GetChatMessages":
                    return _chat.GetMessages(_users.UserIdOf((string)payload["authToken"]));
                case "SendChatMessage":
                    _chat.Send(_users.UserIdOf((string)payload["authToken"]), (string)payload["text"], payload["attachment"] as JsonObject);
                    return new JsonObject();
                case "GetReferrals":
                    return _partners.GetReferrals(_users.UserIdOf((string)payload["authToken"]));
                case "GetPartnerDeals":
                    return _partners.GetDeals(_users.UserIdOf((string)payload["authToken"]));
                case "GetPartnerTransactions":
                    return _partners.GetTransactions(_users.UserIdOf((string)payload["authToken"]));
                case "GetPartnerStatus":
                    return _partners.GetStatus(_users.UserIdOf((string)payload["authToken"]));
                case "RequestPartnership":
                    _partners.RequestPartnership(_users.UserIdOf((string)payload["authToken"]));
                    return new JsonObject();
                case "GetStrategyProviders":
                    return _copy.GetStrategyProviders();
                case "GetStrategyRoi":
                    return _copy.GetStrategyRoi((long?)payload["strategyProviderId"] ?? 0);
                case "GetStrategyTrading":
                    return _copy.GetStrategyTrading((long?)payload["strategyProviderId"] ?? 0);
                case "GetFollowers":
                    return _copy.GetFollowers((string)payload["authToken"]);
                case "GetFollowerHistory":
                    return _copy.GetFollowerHistory((string)payload["authToken"], (long?)payload["followerId"] ?? 0);
                case "StartCopying":
                    return _feedEvents.CopyingStarted((string)payload["authToken"], _copy.StartCopying((string)payload["authToken"], (long?)payload["strategyProviderId"] ?? 0,
                                              (long?)payload["accountId"] ?? 0, (decimal?)payload["deposit"] ?? 0, (decimal?)payload["equityStopLoss"] ?? 0));
                case "StopCopying":
                    _copy.StopCopying((string)payload["authToken"], (long?)payload["followerId"] ?? 0);
                    _feedEvents.CopyingStopped((string)payload["authToken"], (long?)payload["followerId"] ?? 0);
                    return new JsonObject();
                case "RestartCopying":
                    _copy.RestartCopying((string)payload["authToken"], (long?)payload["followerId"] ?? 0, (long?)payload["accountId"] ?? 0, (decimal?)payload["deposit"] ?? 0,
                                         (decimal?)payload["equityStopLoss"] ?? 0);
                    _feedEvents.CopyingRestarted((string)payload["authToken"], (long?)payload["followerId"] ?? 0);
                    return new JsonObject();
                case "ChangeCopyingFunds":
                    _copy.ChangeFunds((string)payload["authToken"], (long?)payload["followerId"] ?? 0, (decimal?)payload["amount"] ?? 0);
                    return new JsonObject();
                case "GetCopyingFees":
                    return _copy.GetCopyingFees((string)payload["authToken"], (long?)payload["followerId"] ?? 0, (decimal?)payload["amount"] ?? 0);
                case "GetFavoriteStrategies":
                    return _copy.GetFavoriteStrategies((string)payload["authToken"]);
                case "SetFavoriteStrategy":
                    return _copy.SetFavoriteStrategy((string)payload["authToken"], (long?)payload["strategyProviderId"] ?? 0, (bool?)payload["isFavorite"] ?? false);
                case "SetEquityStopLoss":
                    return _copy.SetEquityStopLoss((string)payload["authToken"], (long?)payload["followerId"] ?? 0, (decimal?)payload["equityStopLoss"]);
                case "GetSymbols":
                    _users.UserIdOf((string)payload["authToken"]);
                    return _market.GetSymbols();
                case "GetQuotes":
                    _users.UserIdOf((string)payload["authToken"]);
                    return _market.GetQuotes();
                case "GetTrendBars":
                    _users.UserIdOf((string)payload["authToken"]);
                    return _market.GetTrendBars((string)payload["symbolName"], (int?)payload["periodMinutes"] ?? 60, (int?)payload["count"] ?? 300, (long?)payload["to"]);
                case "GetTickData":
                    _users.UserIdOf((string)payload["authToken"]);
                    return _market.GetTickData((string)payload["symbolName"], (string)payload["quoteType"], (long?)payload["from"] ?? 0, (long?)payload["to"] ?? 0);
                case "GetDynamicLeverage":
                    _users.UserIdOf((string)payload["authToken"]);
                    return _market.GetDynamicLeverage((string)payload["symbolName"]);
                case "GetTradeStatistics":
                    _users.UserIdOf((string)payload["authToken"]);
                    return _tradeStatistics.Get((string)payload["symbolName"]);
                case "GetMarketDepth":
                    _users.UserIdOf((string)payload["authToken"]);
                    return _marketDepth.Get((string)payload["symbolName"]);
                case "GetEconomicEvents":
                    _users.UserIdOf((string)payload["authToken"]);
                    return _economicCalendar.GetEvents();
                case "GetUnconfirmedAgreements":
                    return _agreements.GetUnconfirmed((string)payload["authToken"]);
                case "ConfirmAgreement":
                    _agreements.Confirm((string)payload["authToken"], (string)payload["agreementType"]);
                    return new JsonObject();
                case "GetTradingCentralTarget":
                    _users.UserIdOf((string)payload["authToken"]);
                    return _targets.Get((string)payload["symbolName"]);
                case "GetBbspTarget":
                    _users.UserIdOf((string)payload["authToken"]);
                    return _bbspTargets.Get((string)payload["symbolName"]);
                case "GetAutochartistPatterns":
                    _users.UserIdOf((string)payload["authToken"]);
                    return _autochartist.Get((string)payload["symbolAlias"]);
                case "GetSentiment":
                    _users.UserIdOf((string)payload["authToken"]);
                    return _sentiments.Get((string)payload["symbolName"]);
                case "GetPriceAlerts":
                    return _priceAlerts.Get((string)payload["authToken"]);
                case "AddPriceAlert":
                    return _priceAlerts.Add((string)payload["authToken"], (string)payload["symbolName"], (string)payload["quoteType"], (string)payload["conditionType"],
                                            (decimal?)payload["price"] ?? 0, (string)payload["alertMessage"], (bool?)payload["showAlert"] ?? false);
                case "UpdatePriceAlert":
                    return _priceAlerts.Update((string)payload["authToken"], (long?)payload["id"] ?? 0, (decimal?)payload["price"] ?? 0, (string)payload["conditionType"]);
                case "RemovePriceAlert":
                    _priceAlerts.Remove((string)payload["authToken"], (long?)payload["id"] ?? 0);
                    return new JsonObject();
                case "GetEmailAlerts":
                    return _alertSettings.GetEmailAlerts((string)payload["authToken"]);
                case "UpdateEmailAlert":
                    return _alertSettings.UpdateEmailAlert((string)payload["authToken"], (string)payload["type"], (bool?)payload["sendEmail"] ?? false,
                                                           (bool?)payload["sendPush"] ?? false);
                case "GetMarginCalls":
                    return _alertSettings.GetMarginCalls((string)payload["authToken"]);
                case "SetMarginCall":
                    return _alertSettings.SetMarginCall((string)payload["authToken"], (long?)payload["accountId"] ?? 0, (string)payload["type"],
                                                        (decimal?)payload["marginLevel"] ?? 0);
                case "GetBonusTransactions":
                    return _bonuses.Get((string)payload["authToken"], (long?)payload["accountId"] ?? 0);
                case "GetFeedNews":
                    return _brokerNews.Get((string)payload["authToken"]);
                case "GetFeedEvents":
                    return _feedEvents.Get((string)payload["authToken"]);
                case "GetEmailStatements":
                    return _copy.GetEmailStatements((string)payload["authToken"]);
                case "SetEmailStatements":
                    return _copy.SetEmailStatements((string)payload["authToken"], (bool?)payload["enabled"] ?? false);
                case "GetBrokers":
                    return _brokerStatus.GetBrokers();
                case "SetTimezoneShift":
                    _users.SetTimezoneShift((string)payload["authToken"], (int?)payload["minutes"] ?? 0);
                    return new JsonObject();
                case "SetPreferredLanguage":
                    _users.SetPreferredLanguage((string)payload["authToken"], (string)payload["language"]);
                    return new JsonObject();
                case "GetKycProfile":
                    return _kycProfiles.Get((string)payload["authToken"]);
                case "SaveKycProfile":
                    return _kycProfiles.Save((string)payload["authToken"], payload["profile"] as JsonObject, (bool?)payload["activate"] ?? false);
                case "SubmitKycDocument":
                    return _kycProfiles.SubmitDocument((string)payload["authToken"], (string)payload["name"], (string)payload["type"], (string)payload["content"]);
                case "GetCloudWatchlists":
                    return _cloudWatchlists.GetAll((string)payload["authToken"], (string)payload["kind"], (string)payload["brokerName"]);
                case "CreateCloudWatchlist":
                    return _cloudWatchlists.Create((string)payload["authToken"], (string)payload["kind"], payload["value"] as JsonObject);
                case "UpdateCloudWatchlist":
                    return _cloudWatchlists.Update((string)payload["authToken"], (string)payload["kind"], payload["value"] as JsonObject);
                case "RemoveCloudWatchlist":
                    _cloudWatchlists.Remove((string)payload["authToken"], (string)payload["kind"], (long?)payload["id"] ?? 0);
                    return new JsonObject();
                case "SignOut":
                    _users.SignOut((string)payload["authToken"]);
                    return new JsonObject();
                default:
                    throw new RequestFailedException("UnknownRequest", $"The server does not know the request {type}");
            }
        }
    }
}
