// Replacement for the remote entry web API and its HR integration server (both can't be had).
// Serves, on 127.0.0.1 only, the endpoints RemoteEntryPayrollModule calls; stores what it is sent
// and answers from it. Web API calls need the HS256 bearer token of the sign-in stand-in (same
// key); "Users/{oid}/" is the caller's scope. HR calls (under "hr/") need Basic auth.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace RemoteEntryServer
{
    public class Server
    {
        private static readonly string[] Frequencies = { "W", "M", "2", "4", "Q" };
        private static readonly string[] StatusPaths = { "newperiods", "activeperiods", "submittedperiods", "closedperiods" };
        private static readonly Dictionary<string, string> Keys = new Dictionary<string, string>
        {
            { "departments", "PDID" }, { "accountgroups", "AGID" }, { "analysislevels", "ALID" }, { "analysisentries", "AEID" },
            { "fields", "PFID" }, { "employees", "EID" }, { "basic", "EID" }, { "employment", "EID" }, { "bank", "EID" },
            { "costsplits", "ESID" }, { "analysislevelentries", "ALID" }, { "smp", "ESMPID" }, { "sap", "ESAPID" },
            { "sapp", "ESAPPID" }, { "spp", "ESPPID" }, { "wp", "WDID" }, { "shpp", "ESSHPID" }, { "reminders", "RID" }, { "deleted", "EID" }
        };
        private static readonly string[] Singular = { "smp", "sap", "sapp", "spp", "wp" };
        /// <summary>What the period update (UpdatePayrollPeriodDateChangedAsync) sets; the rest of the period stays.</summary>
        private static readonly string[] PeriodUpdate = { "DateChanged", "Status", "PayFrequency" };
        /// <summary>The payroll's own values a period carries, as the payroll sends them.</summary>
        private static readonly string[] PeriodOfPayroll = { "Name", "ProductCode", "LicenceKey", "CompanyRefNo" };

        private readonly object _lock = new object();
        private readonly Dictionary<string, List<JObject>> _collections = new Dictionary<string, List<JObject>>(StringComparer.OrdinalIgnoreCase);
        private readonly HttpListener _listener = new HttpListener();
        private readonly string _key;
        private long _nextId = 1;

        /// <summary>Users, payroll access, payrolls, periods, settings and sent mails.</summary>
        public List<JObject> Users { get; } = new List<JObject>();
        public List<JObject> Access { get; } = new List<JObject>();
        public List<JObject> Mails { get; } = new List<JObject>();
        public int PageSize { get; }
        public Action<string> Log { get; set; }
        public string HRUser { get; set; }
        public string HRPassword { get; set; }
        /// <summary>HR side: companies, payrolls by company/frequency/dates, locked periods, calendars.</summary>
        public List<JObject> HRCompanies { get; } = new List<JObject>();
        public Dictionary<string, JToken> HRPayrolls { get; } = new Dictionary<string, JToken>();
        public HashSet<string> HRLocked { get; } = new HashSet<string>();
        public List<JToken> HRCalendars { get; } = new List<JToken>();

        public Server(int port, string signInKey, int pageSize)
        {
            _key = signInKey;
            PageSize = pageSize;
            _listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        }

        public string BaseUrl { get { return _listener.Prefixes.First(); } }

        public List<JObject> Collection(string path)
        {
            lock (_lock)
            {
                List<JObject> list;
                if (!_collections.TryGetValue(path, out list))
                    _collections[path] = list = new List<JObject>();
                return list;
            }
        }

        public void Start()
        {
            _listener.Start();
            new Thread(() =>
            {
                while (_listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = _listener.GetContext(); }
                    catch { break; }
                    ThreadPool.QueueUserWorkItem(_ => Handle(context));
                }
            }) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            _listener.Stop();
            _listener.Close();
        }

        private void Handle(HttpListenerContext context)
        {
            var request = context.Request;
            int status = 200;
            object result;
            try
            {
                string body;
                using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
                    body = reader.ReadToEnd();
                var segments = request.Url.AbsolutePath.Split('/').Select(Uri.UnescapeDataString).Where(s => s != "" && s != "v1").ToList();
                lock (_lock)
                {
                    if (segments.Count > 0 && Is(segments[0], "hr"))
                        result = HandleHR(request, segments.Skip(1).ToList(), body, ref status);
                    else
                        result = HandleApi(request, segments, body, context.Response, ref status);
                }
            }
            catch (HttpError e)
            {
                status = e.Status;
                result = e.Body ?? new { Code = e.Status, RequestURL = request.Url.ToString(), ErrorMessage = e.Message };
            }
            catch (Exception e)
            {
                status = 500;
                result = new { Code = 500, RequestURL = request.Url.ToString(), ErrorMessage = e.Message };
            }
            Log?.Invoke(request.HttpMethod + " " + request.Url.PathAndQuery + " -> " + status);
            var bytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(result));
            context.Response.StatusCode = status;
            context.Response.ContentType = "application/json";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        private object HandleApi(HttpListenerRequest request, List<string> s, string body, HttpListenerResponse response, ref int status)
        {
            var user = Authenticate(request);
            string oid = (string)user["SID"];
            if (s.Count >= 2 && Is(s[0], "users") && s[1] == oid)
                s = s.Skip(2).ToList();
            string method = request.HttpMethod;
            string first = s.FirstOrDefault() ?? "";

            if (Is(first, "email") || Match(s, "users", "resetpassword"))
            {
                var mail = Parse(body);
                if (Match(s, "users", "resetpassword") && !Users.Any(u => Is((string)u["EmailAddress"], (string)mail["EmailAddress"])))
                    throw new HttpError(404, "No user with the email address " + mail["EmailAddress"] + ".");
                mail["Endpoint"] = string.Join("/", s);
                Mails.Add(mail);
                Log?.Invoke("mail " + mail["Endpoint"] + ": " + mail.ToString(Formatting.None));
                return true;
            }
            if (Match(s, "users"))
                return HandleUsers(method, request.QueryString["searchString"], body);
            if (Match(s, "users", "payrolls") && method == "POST")
            {
                var access = Parse(body);
                Payroll(oid, (string)access["PID"]);
                Access.RemoveAll(a => Same(a, access, "SID") && Same(a, access, "PID"));
                Access.Add(access);
                return access;
            }
            if (s.Count == 4 && Is(first, "users") && Is(s[2], "payrolls") && method == "DELETE")
                return Access.RemoveAll(a => (string)a["SID"] == s[1] && (string)a["PID"] == s[3]) > 0 ? true : throw new HttpError(404, "No access to remove.");
            if (Match(s, "system", "settings", "windowsclient", null, "version"))
            {
                var settings = Collection("settings").FirstOrDefault(x => Is((string)x["Name"], s[3])) ?? throw new HttpError(404, "Unknown schema " + s[3] + ".");
                response.Headers.Add("Brarozo-SchemaVersion", (string)settings["Version"]);
                return true;
            }
            if (Match(s, "system", "settings", "status"))
                return new[] { new { Category = "System", Name = "Payrolls", Value = Collection("payrolls").Count.ToString() } };
            if (!Is(first, "payrolls"))
                throw new HttpError(404, "Unknown resource " + request.Url.AbsolutePath + ".");
            return HandlePayrolls(request, s, body, oid, ref status);
        }

        private object HandleUsers(string method, string search, string body)
        {
            if (method == "GET")
            {
                var bySid = Users.FirstOrDefault(u => (string)u["SID"] == search);
                if (bySid != null)
                    return WithAccess(bySid, null);
                return Users.Where(u => ((string)u["EmailAddress"] ?? "").IndexOf(search ?? "", StringComparison.OrdinalIgnoreCase) >= 0).ToList();
            }
            var posted = Parse(body);
            posted["Roles"] = posted["SelectedRoles"];
            if (method == "POST")
            {
                if (Users.Any(u => Is((string)u["EmailAddress"], (string)posted["EmailAddress"])))
                    throw new HttpError(409, "A user with this email address exists.");
                // The directory's object id for this email, the oid the sign-in stand-in puts in his token.
                using (var md5 = MD5.Create())
                    posted["SID"] = new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(((string)posted["EmailAddress"]).Trim().ToLowerInvariant()))).ToString();
                Users.Add(posted);
                return posted;
            }
            if (Users.RemoveAll(u => Same(u, posted, "SID")) == 0)
                throw new HttpError(404, "Unknown user.");
            Users.Add(posted);
            return posted;
        }

        private object HandlePayrolls(HttpListenerRequest request, List<string> s, string body, string oid, ref int status)
        {
            string method = request.HttpMethod;
            if (s.Count == 1)
            {
                if (method == "GET")
                    // Each payroll with the caller's access to it (none for its owner).
                    return Collection("payrolls").Where(p => HasAccess(oid, (string)p["PID"]))
                        .Select(p => WithAccess(p, Access.FirstOrDefault(a => (string)a["SID"] == oid && (string)a["PID"] == (string)p["PID"]))).ToList();
                var payroll = Parse(body);
                if (method == "POST")
                {
                    payroll["PID"] = Guid.NewGuid().ToString();
                    payroll["SID"] = oid;
                    Collection("payrolls").Add(payroll);
                    return payroll;
                }
                Payroll(oid, (string)payroll["PID"]);
                Collection("payrolls").RemoveAll(p => Same(p, payroll, "PID"));
                Collection("payrolls").Add(payroll);
                return payroll;
            }
            if (Match(s, "payrolls", "periods") && method == "POST")
            {
                var period = Parse(body);
                var owner = Payroll(oid, (string)period["PID"]);
                period["PPID"] = _nextId++;
                foreach (var name in PeriodOfPayroll)
                    period[name] = owner[name] ?? period[name];
                // The service names the period's schema after its payroll: the custom schema, else the product code.
                period["SchemaName"] = ((string)owner["CustomSchemaName"] ?? (string)owner["ProductCode"] ?? "").Trim().ToLower();
                Collection("payrolls/" + period["PID"] + "/periods").Add(period);
                return period;
            }
            if (Match(s, "payrolls", "settings", null) && method == "GET")
                return Collection("settings").FirstOrDefault(x => Is((string)x["Name"], s[2])) ?? throw new HttpError(404, "Unknown settings " + s[2] + ".");
            if (Match(s, "payrolls", "settings") && method == "POST")
            {
                var settings = Parse(body);
                Collection("settings").RemoveAll(x => Same(x, settings, "Name"));
                Collection("settings").Add(settings);
                return settings;
            }

            string pid = s[1];
            Payroll(oid, pid);
            var rest = s.Skip(2).ToList();
            string prefix = "payrolls/" + pid + "/";
            if (Match(rest, "users"))
                return Access.Where(a => (string)a["PID"] == pid).Select(a => WithAccess(Users.FirstOrDefault(u => (string)u["SID"] == (string)a["SID"]), a)).Where(u => u != null).ToList();
            if (rest.Count == 1 && StatusPaths.Contains(rest[0].ToLowerInvariant()) && method == "POST")
            {
                var period = FindPeriod(pid, (long)Parse(body)["PPID"]);
                period["Status"] = Array.IndexOf(StatusPaths, rest[0].ToLowerInvariant());
                return period;
            }
            if (Match(rest, "periods") && method == "GET")
                // A user whose access names pay frequencies gets the periods of those only.
                return Collection(prefix + "periods").Where(p => Access.Where(a => (string)a["SID"] == oid && (string)a["PID"] == pid)
                    .All(a => string.IsNullOrEmpty((string)a["PayFrequencies"]) || ((string)a["PayFrequencies"]).Contains(Frequencies[(int)p["PayFrequency"]]))).ToList();
            if (Match(rest, "periods", null) && method == "PUT")
            {
                var update = Parse(body);
                var period = FindPeriod(pid, long.Parse(rest[1]));
                foreach (var name in PeriodUpdate)
                    period[name] = update[name];
                return period;
            }
            if (Match(rest, "periods", null, "permanently") && method == "DELETE")
                return Collection(prefix + "periods").Remove(FindPeriod(pid, long.Parse(rest[1])));
            if (Is(rest.FirstOrDefault(), "timesheets"))
            {
                var configs = Collection(prefix + "timesheets");
                if (method == "GET")
                    return configs.FirstOrDefault(c => (int)c["PayFrequency"] == Frequency(rest[1])) ?? throw new HttpError(404, "No timesheet for frequency " + rest[1] + ".");
                var config = Parse(body);
                var existing = configs.FirstOrDefault(c => Same(c, config, "PayFrequency"));
                config["TID"] = existing != null ? existing["TID"] : _nextId++;
                configs.Remove(existing);
                configs.Add(config);
                return config;
            }
            if (rest.Count >= 3 && Is(rest[0], "periods"))
            {
                FindPeriod(pid, long.Parse(rest[1]));
                string periodPath = prefix + "periods/" + rest[1] + "/";
                if (Match(rest, "periods", null, "data") && method == "POST")
                    return StoreData(periodPath, Parse(body));
                if (Match(rest, "periods", null, "timesheets", null, "data"))
                    return PageData(periodPath, Page(request));
                if (Match(rest, "periods", null, "data", null, "datechanged"))
                {
                    var changes = Collection(periodPath + "datechanged");
                    if (method == "GET")
                        return changes;
                    var change = new JObject { ["PID"] = pid, ["PPID"] = long.Parse(rest[1]), ["EID"] = long.Parse(rest[3]), ["DateChanged"] = DateTime.Parse(request.QueryString["dateChanged"]) };
                    changes.RemoveAll(c => Same(c, change, "EID"));
                    changes.Add(change);
                    return true;
                }
                if (Match(rest, "periods", null, "employees", null, "deleted"))
                {
                    var deleted = string.IsNullOrWhiteSpace(body) ? new JObject() : Parse(body);
                    deleted["EID"] = long.Parse(rest[3]);
                    Collection(periodPath + "employees/deleted").RemoveAll(d => Same(d, deleted, "EID"));
                    Collection(periodPath + "employees/deleted").Add(deleted);
                    return deleted;
                }
                if (Match(rest, "periods", null, "employees", "deleted") && method == "DELETE")
                {
                    Collection(periodPath + "employees/deleted").Clear();
                    return true;
                }
            }
            return Generic(request, s, body);
        }

        /// <summary>Any other keyed collection: GET (paged with ?page=N), POST/PUT (upsert, keys assigned), DELETE /{id}.</summary>
        private object Generic(HttpListenerRequest request, List<string> s, string body)
        {
            string last = s.Last().ToLowerInvariant();
            string id = null;
            if (!Keys.ContainsKey(last))
            {
                id = s.Last();
                s = s.Take(s.Count - 1).ToList();
                last = s.Last().ToLowerInvariant();
                if (!Keys.ContainsKey(last))
                    throw new HttpError(404, "Unknown resource " + request.Url.AbsolutePath + ".");
            }
            string key = Keys[last];
            var items = Collection(string.Join("/", s));
            switch (request.HttpMethod)
            {
                case "GET":
                    IEnumerable<JObject> found = items;
                    var frequency = request.QueryString["payFrequency"];
                    if (!string.IsNullOrEmpty(frequency))
                        found = found.Where(e => e["PaymentFrequency"] != null && e["PaymentFrequency"].Type == JTokenType.Integer && (int)e["PaymentFrequency"] == Frequency(frequency));
                    if (Singular.Contains(last))
                        return found.FirstOrDefault();
                    int page = Page(request);
                    return page > 0 ? found.Skip((page - 1) * PageSize).Take(PageSize).ToList() : found.ToList();
                case "DELETE":
                    if (items.RemoveAll(i => (string)i[key] == id) == 0)
                        throw new HttpError(404, "No " + last + " " + id + ".");
                    return true;
                default:
                    var item = Parse(body);
                    // An employee's period data is sent to the period (POST .../Data), not kept in his record.
                    if (last == "employees")
                        item.Remove("PeriodData");
                    var value = item[key];
                    if (value == null || value.Type == JTokenType.Null || (string)value == "" || (string)value == "0")
                        item[key] = key == "RID" ? (JToken)(_nextId++).ToString() : _nextId++;
                    else if (request.HttpMethod == "PUT" && !items.Any(i => (string)i[key] == (string)item[key]))
                        throw new HttpError(404, "No " + last + " " + item[key] + ".");
                    items.RemoveAll(i => (string)i[key] == (string)item[key]);
                    items.Add(item);
                    return item;
            }
        }

        private static readonly string[] DataLists = { "Adjustments", "Holidays", "Hours", "Salaries", "Sickness", "StatPayments" };

        /// <summary>Entries replace the stored entries of the same employees and fields.</summary>
        private object StoreData(string periodPath, JObject data)
        {
            foreach (var name in DataLists)
            {
                var stored = Collection(periodPath + "data/" + name);
                var posted = (data[name] as JArray)?.OfType<JObject>().ToList() ?? new List<JObject>();
                stored.RemoveAll(x => posted.Any(p => Same(p, x, "EID") && Same(p, x, "PFID")));
                stored.AddRange(posted);
            }
            return true;
        }

        private JObject PageData(string periodPath, int page)
        {
            var segments = periodPath.Split('/');
            var result = new JObject { ["PID"] = segments[1], ["PPID"] = long.Parse(segments[3]) };
            foreach (var name in DataLists)
                result[name] = new JArray(Collection(periodPath + "data/" + name).Skip((Math.Max(page, 1) - 1) * PageSize).Take(PageSize));
            return result;
        }

        private object HandleHR(HttpListenerRequest request, List<string> s, string body, ref int status)
        {
            var header = request.Headers["Authorization"] ?? "";
            var expected = "Basic " + Convert.ToBase64String(Encoding.ASCII.GetBytes(HRUser + ":" + HRPassword));
            if (header != expected)
                throw new HttpError(401, "Unauthorized", new { Error = new[] { "Invalid HR user name or password." } });
            string name = s.FirstOrDefault() ?? "";
            if (Is(name, "LookUp"))
                return HRCompanies;
            var form = Parse(body);
            if (Is(name, "SendCalendars"))
            {
                HRCalendars.Add(JToken.Parse((string)form["RPEJson"]));
                return new { Error = new string[0] };
            }
            string company = (string)form["CompanyID"];
            if (!HRCompanies.Any(c => (string)c["ID"] == company))
                throw new HttpError(404, "Not Found", new { Error = new[] { "Company " + company + " is not known." } });
            string period = company + "|" + form["Frequency"] + "|" + form["DateFrom"] + "|" + form["DateTo"];
            if (Is(name, "Process"))
            {
                HRPayrolls[period] = JToken.Parse((string)form["RPEJson"]);
                return new { Error = new string[0] };
            }
            if (Is(name, "Request"))
            {
                JToken payroll;
                if (!HRPayrolls.TryGetValue(period, out payroll))
                    throw new HttpError(404, "Not Found", new { Error = new[] { "No payroll for " + period + "." } });
                if (HRLocked.Contains(period))
                    throw new HttpError(409, "Conflict", new { Error = new[] { "The period is locked." } });
                if (string.Equals((string)form["Final"], "True", StringComparison.OrdinalIgnoreCase))
                    HRLocked.Add(period);
                return payroll;
            }
            if (Is(name, "UnlockPeriod"))
            {
                if (!HRLocked.Remove(period))
                    throw new HttpError(400, "Bad Request", new { Error = new[] { "The period is not locked." } });
                return new { Error = new string[0] };
            }
            throw new HttpError(404, "Not Found", new { Error = new[] { "Unknown method " + name + "." } });
        }

        private JObject Authenticate(HttpListenerRequest request)
        {
            var header = request.Headers["Authorization"] ?? "";
            var parts = header.StartsWith("Bearer ") ? header.Substring(7).Split('.') : new string[0];
            if (parts.Length != 3)
                throw new HttpError(401, "No bearer token.");
            using (var hmac = new HMACSHA256(Encoding.UTF8.GetBytes(_key)))
            {
                var signature = Base64Url(hmac.ComputeHash(Encoding.ASCII.GetBytes(parts[0] + "." + parts[1])));
                if (signature != parts[2])
                    throw new HttpError(401, "Invalid token signature.");
            }
            var padded = parts[1].Replace('-', '+').Replace('_', '/');
            var claims = JObject.Parse(Encoding.UTF8.GetString(Convert.FromBase64String(padded.PadRight(padded.Length + (4 - padded.Length % 4) % 4, '='))));
            if ((long)claims["exp"] < DateTimeOffset.UtcNow.ToUnixTimeSeconds())
                throw new HttpError(401, "Token expired.");
            var user = Users.FirstOrDefault(u => (string)u["SID"] == (string)claims["oid"]);
            if (user == null)
            {
                user = new JObject { ["SID"] = claims["oid"], ["EmailAddress"] = claims["emails"], ["AccountEnabled"] = true, ["Roles"] = new JArray("Payroll"), ["SelectedRoles"] = new JArray("Payroll") };
                Users.Add(user);
            }
            return user;
        }

        private JObject Payroll(string oid, string pid)
        {
            var payroll = Collection("payrolls").FirstOrDefault(p => (string)p["PID"] == pid);
            if (payroll == null)
                throw new HttpError(404, "Payroll " + pid + " not found.");
            if (!HasAccess(oid, pid))
                throw new HttpError(403, "User does not have access to payroll " + pid + ".");
            return payroll;
        }

        private bool HasAccess(string oid, string pid)
        {
            return Collection("payrolls").Any(p => (string)p["PID"] == pid && (string)p["SID"] == oid) || Access.Any(a => (string)a["SID"] == oid && (string)a["PID"] == pid);
        }

        private JObject FindPeriod(string pid, long ppid)
        {
            return Collection("payrolls/" + pid + "/periods").FirstOrDefault(p => (long)p["PPID"] == ppid) ?? throw new HttpError(404, "Period " + ppid + " not found.");
        }

        /// <summary>The "_VB6" members are the client's COM views of other members, not part of the wire model.</summary>
        private static JObject Parse(string body)
        {
            var item = JObject.Parse(body);
            foreach (var vb6 in item.Descendants().OfType<JProperty>().Where(p => p.Name.EndsWith("_VB6")).ToList())
                vb6.Remove();
            return item;
        }

        private static JObject WithAccess(JObject user, JObject access)
        {
            if (user == null) return null;
            var copy = (JObject)user.DeepClone();
            copy["PayrollAccess"] = access;
            return copy;
        }

        private static int Frequency(string value)
        {
            int number;
            return Array.IndexOf(Frequencies, value) >= 0 ? Array.IndexOf(Frequencies, value) : int.TryParse(value, out number) ? number : -1;
        }

        private static int Page(HttpListenerRequest request)
        {
            int page;
            return int.TryParse(request.QueryString["page"], out page) ? page : 0;
        }

        private static bool Match(List<string> s, params string[] pattern)
        {
            return s.Count == pattern.Length && pattern.Select((p, i) => p == null || Is(s[i], p)).All(x => x);
        }

        private static bool Same(JObject a, JObject b, string key)
        {
            return JToken.DeepEquals(a[key], b[key]);
        }

        private static bool Is(string a, string b)
        {
            return string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
        }

        private static string Base64Url(byte[] bytes)
        {
            return Convert.ToBase64String(bytes).TrimEnd('=').Replace('+', '-').Replace('/', '_');
        }

        private class HttpError : Exception
        {
            public HttpError(int status, string message, object body = null) : base(message)
            {
                Status = status;
                Body = body;
            }

            public int Status { get; }
            public object Body { get; }
        }
    }
}
