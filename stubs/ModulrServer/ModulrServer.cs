// Stands in for the Modulr payments API and its authentication service (not obtainable): a small
// HttpListener server on 127.0.0.1 serving the two calls ModulrPublisher makes, POST {auth} and
// POST batchpayments, checking credentials and request signatures and storing the payments it accepts.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ModulrServer
{
    /// <summary>A known sign-in: client_id / client_secret in the authentication body.</summary>
    public class ModulrUser
    {
        public string Username { get; set; }
        public string Password { get; set; }
    }

    /// <summary>A batch of payments the server accepted.</summary>
    public class ModulrBatch
    {
        public string Id { get; set; }
        public string Username { get; set; }
        public List<JObject> Payments { get; } = new List<JObject>();
    }

    /// <summary>The replacement server. Start, use <see cref="AuthUrl"/> and <see cref="ApiUrl"/>, Stop.</summary>
    public class ModulrApiServer : IDisposable
    {
        public const string AuthPath = "auth/token";
        public const string ApiPath = "api/";

        private readonly HttpListener listener = new HttpListener();
        private readonly Dictionary<string, Tuple<string, string>> sessions = new Dictionary<string, Tuple<string, string>>();
        private readonly HashSet<string> nonces = new HashSet<string>();
        private Thread thread;

        public ModulrApiServer(int port, string clientId, string clientSecret, IEnumerable<ModulrUser> users)
        {
            Port = port;
            ClientId = clientId;
            ClientSecret = clientSecret;
            Users = users.ToList();
        }

        public int Port { get; }
        public string ClientId { get; }
        public string ClientSecret { get; }
        public List<ModulrUser> Users { get; }
        public List<ModulrBatch> Batches { get; } = new List<ModulrBatch>();
        public Action<string> Log { get; set; }

        public string AuthUrl => $"http://127.0.0.1:{Port}/{AuthPath}";
        public string ApiUrl => $"http://127.0.0.1:{Port}/{ApiPath}";

        public static int FreePort()
        {
            var probe = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        public ModulrApiServer Start()
        {
            listener.Prefixes.Add($"http://127.0.0.1:{Port}/");
            listener.Start();
            thread = new Thread(Serve) { IsBackground = true };
            thread.Start();
            return this;
        }

        public void Stop()
        {
            if (listener.IsListening) listener.Stop();
            listener.Close();
        }

        public void Dispose() => Stop();

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (Exception) { return; }

                int status;
                object body;
                try
                {
                    var path = context.Request.Url.AbsolutePath.TrimStart('/');
                    string text;
                    using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8)) text = reader.ReadToEnd();
                    if (context.Request.HttpMethod == "POST" && path == AuthPath) status = Authenticate(context.Request, text, out body);
                    else if (context.Request.HttpMethod == "POST" && path == ApiPath + "batchpayments") status = BatchPayments(context.Request, text, out body);
                    else { status = 404; body = Problem(404, "Not Found", path); }
                }
                catch (Exception e)
                {
                    status = 500;
                    body = Problem(500, "Internal Server Error", e.Message);
                }

                var bytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body));
                context.Response.StatusCode = status;
                context.Response.ContentType = "application/json";
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        private static object Problem(int status, string title, string detail) => new { title, status, detail };

        private int Authenticate(HttpListenerRequest request, string text, out object body)
        {
            var basic = request.Headers["Authorization"] ?? "";
            var expected = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(ClientId + ":" + ClientSecret));
            var credentials = JObject.Parse(text);
            var user = Users.FirstOrDefault(u => u.Username == (string)credentials["client_id"] && u.Password == (string)credentials["client_secret"]);
            if (basic != expected || user == null)
            {
                body = Problem(403, "Forbidden", "Unknown client or user");
                return 403;
            }

            var token = Guid.NewGuid().ToString("N");
            var secret = Convert.ToBase64String(Guid.NewGuid().ToByteArray());
            lock (sessions) sessions[token] = Tuple.Create(secret, user.Username);
            body = new { token, hmac = secret };
            return 200;
        }

        /// <summary>
        /// Checks the signature headers (Date, x-mod-nonce, Authorization: Signature keyId=token,
        /// signature=url-encoded base64 HMAC-SHA1 of "date: ..\nx-mod-nonce: .." with the session secret).
        /// </summary>
        private string SignedUser(HttpListenerRequest request)
        {
            var authorization = request.Headers["Authorization"] ?? "";
            var fields = Regex.Matches(authorization, "(\\w+)=\"([^\"]*)\"").Cast<Match>().ToDictionary(m => m.Groups[1].Value, m => m.Groups[2].Value);
            string keyId, signature;
            Tuple<string, string> session;
            if (!authorization.StartsWith("Signature ") || !fields.TryGetValue("keyId", out keyId) || !fields.TryGetValue("signature", out signature)) return null;
            lock (sessions) if (!sessions.TryGetValue(keyId, out session)) return null;

            var date = request.Headers["Date"];
            var nonce = request.Headers["x-mod-nonce"];
            if (date == null || nonce == null) return null;
            using (var sha = new HMACSHA1(Encoding.UTF8.GetBytes(session.Item1)))
            {
                var expected = Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes($"date: {date}\nx-mod-nonce: {nonce}")));
                if (Uri.UnescapeDataString(signature) != expected) return null;
            }

            lock (nonces) if (!nonces.Add(nonce)) return null;
            return session.Item2;
        }

        private int BatchPayments(HttpListenerRequest request, string text, out object body)
        {
            var user = SignedUser(request);
            if (user == null)
            {
                body = Problem(403, "Forbidden", "Missing or invalid request signature");
                return 403;
            }

            var batch = JObject.Parse(text);
            var payments = (batch["payments"] as JArray)?.OfType<JObject>().ToList() ?? new List<JObject>();
            var errors = new List<object>();
            var valid = new List<JObject>();
            for (var i = 0; i < payments.Count; i++)
            {
                var found = Validate(payments[i]).Select(e => (object)new { field = $"payments[{i}].{e[0]}", code = e[1], message = e[2] }).ToList();
                errors.AddRange(found);
                if (found.Count == 0) valid.Add(payments[i]);
            }

            var strict = (bool?)batch["strictProcessing"] ?? false;
            if (payments.Count == 0) errors.Add(new { field = "payments", code = "FIELD_REQUIRED", message = "At least one payment is required" });
            if (errors.Any() && (strict || valid.Count == 0))
            {
                body = errors;
                return 400;
            }

            var stored = new ModulrBatch { Id = "B" + (Batches.Count + 1).ToString("D6"), Username = user };
            foreach (var payment in valid)
            {
                payment["id"] = $"P{Batches.Sum(b => b.Payments.Count) + stored.Payments.Count + 1:D9}";
                payment["status"] = "SUBMITTED";
                payment["approvalStatus"] = "PENDING";
                stored.Payments.Add(payment);
            }

            lock (Batches) Batches.Add(stored);
            Log?.Invoke($"stored batch {stored.Id} from {user}: {JsonConvert.SerializeObject(stored.Payments, Formatting.Indented)}");
            body = new { id = stored.Id, payments = stored.Payments, errors };
            return 201;
        }

        /// <summary>Field, code and message of each fault in one payment.</summary>
        private static IEnumerable<string[]> Validate(JObject payment)
        {
            var destination = payment["destination"] as JObject ?? new JObject();
            if (string.IsNullOrEmpty((string)payment["sourceAccountId"])) yield return new[] { "sourceAccountId", "FIELD_REQUIRED", "Source account is required" };
            if (string.IsNullOrWhiteSpace((string)destination["name"])) yield return new[] { "destination.name", "FIELD_REQUIRED", "Payee name is required" };
            if (!Regex.IsMatch((string)destination["sortCode"] ?? "", "^[0-9]{6}$")) yield return new[] { "destination.sortCode", "FIELD_INVALID", "Sort code must be 6 digits" };
            if (!Regex.IsMatch((string)destination["accountNumber"] ?? "", "^[0-9]{8}$")) yield return new[] { "destination.accountNumber", "FIELD_INVALID", "Account number must be 8 digits" };
            if ((string)payment["currency"] != "GBP") yield return new[] { "currency", "FIELD_INVALID", "Only GBP payments are supported" };
            var amount = payment["amount"]?.Type == JTokenType.Float || payment["amount"]?.Type == JTokenType.Integer ? (decimal)payment["amount"] : 0m;
            if (amount <= 0 || decimal.Round(amount, 2) != amount) yield return new[] { "amount", "FIELD_INVALID", "Amount must be positive with at most 2 decimal places" };
            if (!Regex.IsMatch((string)payment["reference"] ?? "", "^[A-Za-z0-9 ./&-]{6,18}$")) yield return new[] { "reference", "FIELD_INVALID", "Reference must be 6 to 18 letters, digits, spaces or . / & -" };
        }
    }

    internal static class Program
    {
        /// <summary>ModulrServer.exe [port] [users.json]; users.json: {clientId, clientSecret, users:[{username,password}]}.</summary>
        private static int Main(string[] args)
        {
            var port = args.Length > 0 ? int.Parse(args[0], CultureInfo.InvariantCulture) : 5019;
            var config = JObject.Parse(File.ReadAllText(args.Length > 1 ? args[1] : "users.json"));
            var server = new ModulrApiServer(port, (string)config["clientId"], (string)config["clientSecret"], config["users"].ToObject<List<ModulrUser>>())
            {
                Log = Console.WriteLine
            }.Start();
            Console.WriteLine($"Modulr replacement server on {server.ApiUrl} (auth {server.AuthUrl})");
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
