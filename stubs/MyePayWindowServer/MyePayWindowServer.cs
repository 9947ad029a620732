// Stands in for the myePayWindow portal API and its OAuth service (not obtainable): a small
// HttpListener server on 127.0.0.1 serving the calls MyePayWindowPublisher makes (token, server
// status, activation of the system account, employer, departments, employees, payslips, P45s,
// P60s, pension letters, employer users, document upload). It checks what it is sent, stores it
// and answers from what it holds.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IdentityModel.Tokens.Jwt;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Claims;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Microsoft.IdentityModel.Tokens;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace MyePayWindowServer
{
    /// <summary>A known operator sign-in.</summary>
    public class PortalUser
    {
        public string Username { get; set; }
        public string Password { get; set; }
    }

    /// <summary>A document the server received.</summary>
    public class StoredDocument
    {
        public int DocumentID { get; set; }
        public string UserUID { get; set; }
        public string FileName { get; set; }
        public byte[] Content { get; set; }
        public JObject Json { get; set; }
    }

    /// <summary>What the portal holds for one employer.</summary>
    public class PortalEmployer
    {
        public string EmployerUID { get; set; }
        public JObject Employer { get; set; }
        public List<JObject> Users { get; } = new List<JObject>();
        public List<JObject> AnalysisGroups { get; } = new List<JObject>();
        public List<JObject> Employees { get; } = new List<JObject>();
        public List<JObject> PayslipRuns { get; } = new List<JObject>();
        public List<JObject> P45s { get; } = new List<JObject>();
        public List<JObject> P60Runs { get; } = new List<JObject>();
        public List<JObject> PensionLetters { get; } = new List<JObject>();
        public List<StoredDocument> Documents { get; } = new List<StoredDocument>();
    }

    /// <summary>The replacement server. Start, point the settings at <see cref="Url"/>, Stop.</summary>
    public class MyePayWindowApiServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly Dictionary<string, string> passwords = new Dictionary<string, string>();
        private readonly Dictionary<string, string> systemAccounts = new Dictionary<string, string>();
        private readonly byte[] signingKey = Guid.NewGuid().ToByteArray().Concat(Guid.NewGuid().ToByteArray()).ToArray();
        private readonly object sync = new object();
        private int documentIds;

        public MyePayWindowApiServer(int port, string clientId, string clientSecret, string encryptionKey, IEnumerable<PortalUser> users)
        {
            Port = port;
            ClientId = clientId;
            ClientSecret = clientSecret;
            EncryptionKey = encryptionKey;
            foreach (var user in users) passwords[user.Username] = user.Password;
        }

        public int Port { get; }
        public string ClientId { get; }
        public string ClientSecret { get; }
        public string EncryptionKey { get; }
        public int TokenLifetimeSeconds { get; set; } = 3600;
        public Dictionary<string, PortalEmployer> Employers { get; } = new Dictionary<string, PortalEmployer>(StringComparer.OrdinalIgnoreCase);
        public Action<string> Log { get; set; }

        public string Url => $"http://127.0.0.1:{Port}/";

        public static int FreePort()
        {
            var probe = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        /// <summary>Adds an existing employer with its portal users.</summary>
        public PortalEmployer AddEmployer(string employerUID, string name, IEnumerable<JObject> users)
        {
            var employer = new PortalEmployer { EmployerUID = employerUID, Employer = new JObject { ["EmployerUID"] = employerUID, ["Name"] = name } };
            employer.Users.AddRange(users);
            Employers[employerUID] = employer;
            return employer;
        }

        public MyePayWindowApiServer Start()
        {
            listener.Prefixes.Add(Url);
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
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
                    byte[] bytes;
                    using (var memory = new MemoryStream())
                    {
                        context.Request.InputStream.CopyTo(memory);
                        bytes = memory.ToArray();
                    }
                    lock (sync) status = Handle(context.Request, bytes, out body);
                }
                catch (Exception e)
                {
                    status = 500;
                    body = new { Title = "Internal Server Error", Status = 500, Detail = e.Message };
                }

                var reply = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body));
                context.Response.StatusCode = status;
                context.Response.ContentType = "application/json";
                context.Response.ContentLength64 = reply.Length;
                context.Response.OutputStream.Write(reply, 0, reply.Length);
                context.Response.Close();
            }
        }

        private static readonly string[] EmployerRoutes =
        {
            "PUT api/employer", "POST api/analysisgroups", "PUT api/analysisgroups", "POST api/employee", "PUT api/employee",
            "POST api/payslip", "POST api/p60", "POST api/p45", "POST api/pension", "GET api/employeruser"
        };

        private int Handle(HttpListenerRequest request, byte[] bytes, out object body)
        {
            var path = request.Url.AbsolutePath.Trim('/').Split('/');
            var route = request.HttpMethod + " " + string.Join("/", path.Take(2)).ToLowerInvariant();
            var id = path.Length > 2 && EmployerRoutes.Contains(route) ? path[2] : null;
            var text = Encoding.UTF8.GetString(bytes);

            if (route == "POST oauth2/token") return Token(request, text, out body);

            var user = TokenUser(request.Headers["Authorization"], route == "GET api/maintenance" ? "Basic" : "Bearer");
            if (user == null)
            {
                body = new { Title = "Unauthorized", Status = 401, Detail = "Missing, invalid or expired access token" };
                return 401;
            }

            PortalEmployer employer = null;
            if (id != null && !Employers.TryGetValue(id, out employer))
            {
                body = new { Title = "Not Found", Status = 404, Detail = $"Unknown employer {id}" };
                return 404;
            }

            switch (route)
            {
                case "GET api/maintenance":
                    body = new { Status = "Online" };
                    return 200;
                case "PATCH api/payroll":
                    return Activate(user, out body);
                case "POST api/employer":
                case "PUT api/employer":
                    return SaveEmployer(employer, JObject.Parse(text), out body);
                case "POST api/analysisgroups":
                case "PUT api/analysisgroups":
                    return Store(employer.AnalysisGroups, JArray.Parse(text), "", g => Required(g, "Name"), "AnalysisID", out body);
                case "POST api/employee":
                case "PUT api/employee":
                    return SaveEmployees(employer, JArray.Parse(text), request.HttpMethod == "POST", out body);
                case "POST api/payslip":
                    return StoreRun(employer, employer.PayslipRuns, JObject.Parse(text), "Payslips", out body);
                case "POST api/p60":
                    return StoreRun(employer, employer.P60Runs, JObject.Parse(text), "P60s", out body);
                case "POST api/p45":
                    return Store(employer.P45s, JArray.Parse(text), "", i => KnownEmployee(employer, i), null, out body);
                case "POST api/pension":
                    return Store(employer.PensionLetters, JArray.Parse(text), "", i => KnownEmployee(employer, i), null, out body);
                case "GET api/employeruser":
                    body = employer.Users;
                    return 200;
                case "POST api/document":
                    return Upload(path.Last(), request.ContentType, bytes, out body);
            }

            body = new { Title = "Not Found", Status = 404, Detail = request.Url.AbsolutePath };
            return 404;
        }

        /// <summary>Password grant with Basic client credentials; a JWT access token with exp.</summary>
        private int Token(HttpListenerRequest request, string text, out object body)
        {
            var form = text.Split('&').Select(p => p.Split('=')).ToDictionary(p => Uri.UnescapeDataString(p[0]), p => Uri.UnescapeDataString(p.Length > 1 ? p[1].Replace('+', ' ') : ""));
            var client = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(ClientId + ":" + ClientSecret));
            string username, password, known;
            form.TryGetValue("username", out username);
            form.TryGetValue("password", out password);
            // Only grant_type=password is accepted here, so the refresh_token returned below is
            // never taken back: a refresh_token grant gets this 400. Under OAuth 2.0, a server
            // that issues refresh tokens exchanges one for a new access token.
            if (request.Headers["Authorization"] != client || !form.ContainsKey("grant_type") || form["grant_type"] != "password"
                || username == null || !passwords.TryGetValue(username, out known) || known != password)
            {
                body = new { ExceptionMessage = "The user name or password is incorrect." };
                return 400;
            }

            var now = DateTime.UtcNow;
            var token = new JwtSecurityToken("myePayWindow", "payroll", new[] { new Claim("sub", username) }, now, now.AddSeconds(TokenLifetimeSeconds),
                new SigningCredentials(new SymmetricSecurityKey(signingKey), SecurityAlgorithms.HmacSha256));
            body = new
            {
                access_token = new JwtSecurityTokenHandler().WriteToken(token),
                refresh_token = Guid.NewGuid().ToString("N"),
                expires_in = TokenLifetimeSeconds,
                csrftoken = Guid.NewGuid().ToString("N")
            };
            return 200;
        }

        /// <summary>The user a valid, unexpired token was issued to, or null.</summary>
        private string TokenUser(string authorization, string scheme)
        {
            if (authorization == null || !authorization.StartsWith(scheme + " ")) return null;
            try
            {
                SecurityToken validated;
                new JwtSecurityTokenHandler().ValidateToken(authorization.Substring(scheme.Length + 1), new TokenValidationParameters
                {
                    ValidIssuer = "myePayWindow", ValidAudience = "payroll", IssuerSigningKey = new SymmetricSecurityKey(signingKey), ClockSkew = TimeSpan.Zero
                }, out validated);
                return ((JwtSecurityToken)validated).Subject;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>Creates (once) the operator's system account; its password goes back encrypted.</summary>
        private int Activate(string user, out object body)
        {
            string account;
            if (!systemAccounts.TryGetValue(user, out account))
            {
                account = "system." + user;
                systemAccounts[user] = account;
                passwords[account] = Convert.ToBase64String(Guid.NewGuid().ToByteArray());
            }

            body = new { UsernameSystemAccount = account, PasswordSystemAccount = Encrypt(passwords[account]) };
            return 200;
        }

        /// <summary>AES with a key and IV derived from EncryptionKey (Rfc2898, the client's zero salt).</summary>
        private string Encrypt(string value)
        {
            using (var aes = Aes.Create())
            using (var memory = new MemoryStream())
            {
                var key = new Rfc2898DeriveBytes(EncryptionKey, new byte[13]);
                aes.Key = key.GetBytes(32);
                aes.IV = key.GetBytes(16);
                using (var crypto = new CryptoStream(memory, aes.CreateEncryptor(), CryptoStreamMode.Write))
                using (var writer = new StreamWriter(crypto))
                    writer.Write(value);
                return Convert.ToBase64String(memory.ToArray());
            }
        }

        private int SaveEmployer(PortalEmployer existing, JObject employer, out object body)
        {
            var errors = Required(employer, "Name").ToDictionary(e => e, e => new[] { "The Name field is required." });
            if (errors.Any()) return Invalid(errors, out body);

            if (existing == null)
            {
                existing = new PortalEmployer { EmployerUID = Guid.NewGuid().ToString() };
                Employers[existing.EmployerUID] = existing;
            }
            employer["EmployerUID"] = existing.EmployerUID;
            existing.Employer = employer;
            Log?.Invoke($"employer {existing.EmployerUID}: {employer["Name"]}");
            body = new { existing.EmployerUID };
            return 200;
        }

        /// <summary>New employees get a UserUID, sent back as [{EeID, UserUID}].</summary>
        private int SaveEmployees(PortalEmployer employer, JArray employees, bool isNew, out object body)
        {
            var errors = Errors(employees, "", e => Required(e, "UserDetails.LastName").Concat(Positive(e, "EmployeeDetails.EeID")));
            if (errors.Any()) return Invalid(errors, out body);

            foreach (JObject employee in employees)
                if (isNew && string.IsNullOrEmpty((string)employee["UserUID"])) employee["UserUID"] = Guid.NewGuid().ToString();
            Store(employer.Employees, employees, "", e => Enumerable.Empty<string>(), "UserUID", out body);
            body = employees.Select(e => new { EeID = (int)e.SelectToken("EmployeeDetails.EeID"), UserUID = (string)e["UserUID"] }).ToList();
            return 200;
        }

        /// <summary>A run object with its items in <paramref name="itemsName"/>, each for a known employee.</summary>
        private int StoreRun(PortalEmployer employer, List<JObject> runs, JObject run, string itemsName, out object body)
        {
            var items = run[itemsName] as JArray ?? new JArray();
            var errors = Errors(items, itemsName, i => KnownEmployee(employer, i));
            if (items.Count == 0) errors[itemsName] = new[] { $"At least one item is required in {itemsName}." };
            if (errors.Any()) return Invalid(errors, out body);

            runs.Add(run);
            Log?.Invoke($"{employer.EmployerUID}: {itemsName} run with {items.Count} item(s)");
            body = new { Count = items.Count };
            return 200;
        }

        private int Store(List<JObject> store, JArray items, string prefix, Func<JObject, IEnumerable<string>> check, string key, out object body)
        {
            var errors = Errors(items, prefix, check);
            if (errors.Any()) return Invalid(errors, out body);

            foreach (JObject item in items)
            {
                if (key != null) store.RemoveAll(s => JToken.DeepEquals(s[key], item[key]));
                store.Add(item);
            }
            Log?.Invoke($"stored {items.Count} item(s): {string.Join(", ", items.Select(i => (string)(i["Name"] ?? i.SelectToken("UserDetails.LastName") ?? i["UserUID"])))}");
            body = new { Count = items.Count };
            return 200;
        }

        /// <summary>Errors keyed "prefix[i].Field", as the client maps them back to the items.</summary>
        private static Dictionary<string, string[]> Errors(JArray items, string prefix, Func<JObject, IEnumerable<string>> check)
        {
            var errors = new Dictionary<string, string[]>();
            for (var i = 0; i < items.Count; i++)
                foreach (var field in check((JObject)items[i]))
                    errors[$"{prefix}[{i}].{field}"] = new[] { $"The {field} field is missing or not valid." };
            return errors;
        }

        private static int Invalid(Dictionary<string, string[]> errors, out object body)
        {
            body = new { Title = "One or more validation errors occurred.", Status = 400, Errors = errors };
            return 400;
        }

        private static IEnumerable<string> Required(JObject item, string path)
        {
            if (string.IsNullOrWhiteSpace((string)item.SelectToken(path))) yield return path;
        }

        private static IEnumerable<string> Positive(JObject item, string path)
        {
            if (((int?)item.SelectToken(path) ?? 0) <= 0) yield return path;
        }

        private static IEnumerable<string> KnownEmployee(PortalEmployer employer, JObject item)
        {
            var uid = (string)item["UserUID"];
            if (string.IsNullOrEmpty(uid) || !employer.Employees.Any(e => (string)e["UserUID"] == uid)) yield return "UserUID";
        }

        /// <summary>Multipart upload: part "json" (the document) and a file part.</summary>
        private int Upload(string userUID, string contentType, byte[] bytes, out object body)
        {
            var employer = Employers.Values.FirstOrDefault(e => e.Users.Concat(e.Employees).Any(u => (string)u["UserUID"] == userUID));
            var latin1 = Encoding.GetEncoding(28591);
            var boundary = Regex.Match(contentType ?? "", "boundary=\"?([^\";]+)\"?").Groups[1].Value;
            JObject json = null;
            string fileName = null;
            byte[] file = null;
            foreach (var part in latin1.GetString(bytes).Split(new[] { "--" + boundary }, StringSplitOptions.None).Skip(1))
            {
                var split = part.IndexOf("\r\n\r\n", StringComparison.Ordinal);
                if (split < 0) continue;
                var headers = part.Substring(0, split);
                var content = part.Substring(split + 4, Math.Max(0, part.Length - split - 6));
                var name = Regex.Match(headers, "name=\"?([^\";\r\n]+)\"?").Groups[1].Value;
                var fileMatch = Regex.Match(headers, "filename=\"?([^\";\r\n]+)\"?");
                if (fileMatch.Success)
                {
                    fileName = Path.GetFileName(fileMatch.Groups[1].Value.Replace('\\', '/'));
                    file = latin1.GetBytes(content);
                }
                else if (name == "json") json = JObject.Parse(Encoding.UTF8.GetString(latin1.GetBytes(content)));
            }

            var errors = new Dictionary<string, string[]>();
            if (employer == null) errors["UserUID"] = new[] { $"Unknown user {userUID}." };
            if (json == null || string.IsNullOrWhiteSpace((string)json["DocName"])) errors["DocName"] = new[] { "The DocName field is required." };
            if (file == null || file.Length == 0) errors["file"] = new[] { "The document file is missing or empty." };
            if (errors.Any()) return Invalid(errors, out body);

            var document = new StoredDocument { DocumentID = ++documentIds, UserUID = userUID, FileName = fileName, Content = file, Json = json };
            employer.Documents.Add(document);
            Log?.Invoke($"document {document.DocumentID} {fileName} ({file.Length} bytes) for {userUID}");
            body = new { document.DocumentID };
            return 200;
        }
    }

    internal static class Program
    {
        /// <summary>
        /// MyePayWindowServer.exe [port] [seed.json]; seed.json: {clientId, clientSecret,
        /// encryptionKey, users:[{username,password}], employers:[{employerUID, Name, users:[...]}]}.
        /// </summary>
        private static int Main(string[] args)
        {
            var port = args.Length > 0 ? int.Parse(args[0], CultureInfo.InvariantCulture) : 5023;
            var seed = JObject.Parse(File.ReadAllText(args.Length > 1 ? args[1] : "seed.json"));
            var server = new MyePayWindowApiServer(port, (string)seed["clientId"], (string)seed["clientSecret"], (string)seed["encryptionKey"],
                seed["users"].ToObject<List<PortalUser>>()) { Log = Console.WriteLine };
            foreach (var employer in seed["employers"] ?? new JArray())
                server.AddEmployer((string)employer["employerUID"], (string)employer["Name"], employer["users"].Cast<JObject>());
            server.Start();
            Console.WriteLine($"myePayWindow replacement server on {server.Url}");
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
