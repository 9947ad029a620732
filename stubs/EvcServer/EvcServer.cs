// Stands in for the EVC web service (its OAuth token service and the employee verification API),
// which can't be had: serves on 127.0.0.1 exactly the endpoints Brarozo.Payroll.Components.EVC
// calls, stores what it is sent and answers from it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace EvcServer
{
    /// <summary>
    /// The EVC replacement server. Items are kept as the JSON they were sent as; the store is
    /// saved to <see cref="DataFile"/> (when given) after every change.
    /// </summary>
    public class EvcServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly Dictionary<string, DateTime> tokens = new Dictionary<string, DateTime>();
        private readonly object sync = new object();
        private Thread thread;

        public EvcServer(int port, string clientId, string clientSecret, string dataFile = null)
        {
            Port = port;
            ClientId = clientId;
            ClientSecret = clientSecret;
            DataFile = dataFile;
            if (dataFile != null && File.Exists(dataFile))
                Store = JObject.Parse(File.ReadAllText(dataFile));
            foreach (var name in new[] { "employers", "employees", "payPeriods", "yearToDates" })
                if (Store[name] == null) Store[name] = new JArray();
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
        }

        public int Port { get; }
        public string ClientId { get; }
        public string ClientSecret { get; }
        public string DataFile { get; }
        public int TokenLifetimeSeconds { get; set; } = 3600;

        /// <summary>Where each request is logged, if anywhere.</summary>
        public TextWriter Log { get; set; }

        /// <summary>
        /// When set, the token service still answers but every API call gets 503, as the gateway
        /// in front of a service that is down does.
        /// </summary>
        public bool Down { get; set; }

        /// <summary>What the server holds: employers, employees, payPeriods, yearToDates.</summary>
        public JObject Store { get; } = new JObject();

        public JArray Employers => (JArray)Store["employers"];
        public JArray Employees => (JArray)Store["employees"];
        public JArray PayPeriods => (JArray)Store["payPeriods"];
        public JArray YearToDates => (JArray)Store["yearToDates"];

        public EvcServer Start()
        {
            listener.Start();
            thread = new Thread(Listen) { IsBackground = true };
            thread.Start();
            return this;
        }

        public void Stop()
        {
            if (listener.IsListening) listener.Stop();
            listener.Close();
        }

        public void Dispose() => Stop();

        private void Listen()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (Exception) { return; }
                try
                {
                    lock (sync) Handle(context);
                }
                catch (Exception ex)
                {
                    Reply(context, 500, Problem("500", ex.Message));
                }
            }
        }

        private void Handle(HttpListenerContext context)
        {
            var request = context.Request;
            var path = request.Url.AbsolutePath.Trim('/');
            var parts = path.Split('/');
            string body;
            using (var reader = new StreamReader(request.InputStream, request.ContentEncoding ?? Encoding.UTF8))
                body = reader.ReadToEnd();
            Log?.WriteLine($"{request.HttpMethod} /{path}");

            if (request.HttpMethod == "POST" && path == "oauth2/v1/token")
            {
                Token(context, body);
                return;
            }
            if (!Authorised(request))
            {
                Reply(context, 401, Problem("401", "Invalid or expired access token"));
                return;
            }

            if (Down)
            {
                Reply(context, 503, Problem("503", "The service is unavailable"));
                return;
            }
            var method = request.HttpMethod;
            if (method == "PUT" && path == "private/employers")
                Put(context, JToken.Parse(body), Employers, "employers", EmployerKey, "employerId", "employerName");
            else if (method == "PATCH" && parts.Length == 5 && parts[0] == "private" && parts[1] == "employers" && parts[3] == "setoptinstatus")
                SetOptIn(context, parts[2], parts[4]);
            else if (method == "PUT" && path == "private/employees")
                Put(context, JToken.Parse(body), Employees, "employees", EmployeeKey, "employerID", "payrollID", "surname", "dateOfBirth");
            else if (method == "DELETE" && path == "private/employees")
                DeleteEmployees(context, (JArray)JToken.Parse(body));
            else if (method == "PUT" && path == "private/payperiods")
                Put(context, JToken.Parse(body), PayPeriods, "payperiods", PayPeriodKey, "employerID", "payrollID", "taxYear", "payPeriodNo");
            else if (method == "PUT" && path == "private/yeartodates")
                Put(context, JToken.Parse(body), YearToDates, "yeartodates", YearToDateKey, "employerID", "employeeIDFromProduct", "taxYear");
            else if (method == "POST" && parts.Length == 4 && parts[0] == "employers" && parts[2] == "employees" && parts[3] == "sar")
                Sar(context, parts[1], (JObject)JToken.Parse(body));
            else
                Reply(context, 404, Problem("404", $"No resource {method} /{path}"));
        }

        private void Token(HttpListenerContext context, string body)
        {
            var header = context.Request.Headers["Authorization"] ?? "";
            var expected = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(ClientId + ":" + ClientSecret));
            if (header != expected)
            {
                Reply(context, 401, Problem("invalid_client", "Client authentication failed"));
                return;
            }
            if (!body.Split('&').Contains("grant_type=client_credentials"))
            {
                Reply(context, 400, Problem("unsupported_grant_type", "Only client_credentials is supported"));
                return;
            }
            var token = Guid.NewGuid().ToString("N");
            tokens[token] = DateTime.UtcNow.AddSeconds(TokenLifetimeSeconds);
            Reply(context, 200, new JObject
            {
                ["access_token"] = token,
                ["expires_in"] = TokenLifetimeSeconds,
                ["scope"] = "evc",
                ["tokenType"] = "Bearer"
            });
        }

        private bool Authorised(HttpListenerRequest request)
        {
            var header = request.Headers["Authorization"] ?? "";
            if (!header.StartsWith("Bearer ")) return false;
            DateTime expires;
            return tokens.TryGetValue(header.Substring(7), out expires) && expires > DateTime.UtcNow;
        }

        /// <summary>
        /// Upserts one object or an array of them; a 400 naming each missing required field
        /// rejects the whole request.
        /// </summary>
        private void Put(HttpListenerContext context, JToken body, JArray into, string name, Func<JObject, string> key, params string[] required)
        {
            var single = body as JObject;
            var items = single != null ? new[] { single } : ((JArray)body).Cast<JObject>().ToArray();
            var errors = new JObject();
            for (var i = 0; i < items.Length; i++)
                foreach (var field in required.Where(f => Missing(items[i][f])))
                    errors[single != null ? field : $"[{i}].{field}"] = new JArray($"The {field} field is required.");
            if (errors.HasValues)
            {
                var problem = Problem("400", $"One or more {name} failed validation");
                problem["errors"] = errors;
                Reply(context, 400, problem);
                return;
            }
            foreach (var item in items)
            {
                if (into == Employees && Guid.Empty.ToString() == (string)item["id"])
                    item["id"] = (string)Find(into, key(item))?["id"] ?? Guid.NewGuid().ToString();
                var existing = Find(into, key(item));
                if (existing != null) into[into.IndexOf(existing)] = item;
                else into.Add(item);
            }
            Save();
            Reply(context, 200, single != null ? (JToken)single : new JArray(items));
        }

        private void SetOptIn(HttpListenerContext context, string employerId, string status)
        {
            var employer = Find(Employers, employerId.ToLowerInvariant());
            bool optIn;
            if (employer == null || !bool.TryParse(status, out optIn))
            {
                Reply(context, 404, Problem("404", $"Employer {employerId} not found"));
                return;
            }
            employer["wrOptIn"] = optIn;
            // Opting out deletes the employer's employees, with their pay periods and year-to-dates.
            if (!optIn)
                foreach (var list in new[] { Employees, PayPeriods, YearToDates })
                    foreach (var item in list.Cast<JObject>().Where(i => Text(i["employerID"]) == Text(employer["employerId"])).ToList())
                        list.Remove(item);
            Save();
            Reply(context, 200, employer);
        }

        /// <summary>Removes each employee with their pay periods and year-to-date values.</summary>
        private void DeleteEmployees(HttpListenerContext context, JArray body)
        {
            var found = body.Cast<JObject>().Select(e => Employees.Cast<JObject>().FirstOrDefault(s => SameEmployee(s, e))).ToArray();
            if (found.Any(f => f == null))
            {
                Reply(context, 404, Problem("404", "Employee not found"));
                return;
            }
            foreach (var employee in found)
            {
                foreach (var list in new[] { PayPeriods, YearToDates })
                    foreach (var item in list.Cast<JObject>().Where(i => SameEmployee(employee, i)).ToList())
                        list.Remove(item);
                Employees.Remove(employee);
            }
            Save();
            Reply(context, 200, new JArray(found));
        }

        /// <summary>
        /// Answers a subject access request from the employee, employer, pay periods and
        /// year-to-date values held.
        /// </summary>
        private void Sar(HttpListenerContext context, string employerId, JObject request)
        {
            request["employerID"] = employerId;
            var employee = Employees.Cast<JObject>().FirstOrDefault(s => SameEmployee(s, request));
            if (employee == null)
            {
                Reply(context, 404, Problem("404", "Employee not found"));
                return;
            }
            var employer = Find(Employers, employerId.ToLowerInvariant());
            var response = (JObject)employee.DeepClone();
            response["employerInformation"] = new JObject
            {
                ["employerName"] = employer?["employerName"],
                ["employerTaxReference"] = employer?["employerTaxReference"],
                ["employerAddress1"] = employer?["employerAddress1"],
                ["employerPostcode"] = employer?["employerPostcode"]
            };
            var payment = (JObject)(employee["payPeriodPayment"]?.DeepClone() as JObject ?? new JObject());
            payment["payPeriod"] = new JArray(PayPeriods.Cast<JObject>().Where(p => SameEmployee(employee, p)));
            response["payPeriodPayment"] = payment;
            response["yearToDates"] = new JArray(YearToDates.Cast<JObject>().Where(y => SameEmployee(employee, y)));
            Reply(context, 200, response);
        }

        private static bool Missing(JToken value) =>
            value == null || value.Type == JTokenType.Null || value.ToString().Trim() == "" ||
            (value.Type == JTokenType.Integer && (long)value == 0) ||
            (value.Type == JTokenType.Date && (DateTime)value == DateTime.MinValue) ||
            value.ToString().StartsWith("0001-01-01");

        private static string Text(JToken value) => value == null || value.Type == JTokenType.Null ? "" : value.ToString().Trim().ToLowerInvariant();

        /// <summary>
        /// Same employer and the same product employee id, payroll id or NI number (whichever both
        /// carry).
        /// </summary>
        private static bool SameEmployee(JObject held, JObject other) =>
            Text(held["employerID"]) == Text(other["employerID"]) &&
            new[] { "employeeIDFromProduct", "payrollID", "nationalInsuranceNumber" }
                .Any(f => Text(held[f]) != "" && Text(held[f]) == Text(other[f]));

        private static string EmployerKey(JObject o) => Text(o["employerId"]);
        private static string EmployeeKey(JObject o) => $"{Text(o["employerID"])}|{Text(o["employeeIDFromProduct"])}|{Text(o["payrollID"])}";
        private static string PayPeriodKey(JObject o) => $"{Text(o["employerID"])}|{Text(o["payrollID"])}|{Text(o["taxYear"])}|{Text(o["payFrequency"])}|{Text(o["payPeriodNo"])}";
        private static string YearToDateKey(JObject o) => $"{Text(o["employerID"])}|{Text(o["employeeIDFromProduct"])}|{Text(o["taxYear"])}";

        private JObject Find(JArray list, string key)
        {
            Func<JObject, string> keyOf = list == Employers ? EmployerKey : list == Employees ? EmployeeKey : list == PayPeriods ? (Func<JObject, string>)PayPeriodKey : YearToDateKey;
            return list.Cast<JObject>().FirstOrDefault(o => keyOf(o) == key);
        }

        private static JObject Problem(string code, string description) => new JObject
        {
            ["code"] = code,
            ["description"] = description,
            ["log_trace"] = Guid.NewGuid().ToString()
        };

        private void Save()
        {
            if (DataFile != null) File.WriteAllText(DataFile, Store.ToString());
        }

        private static void Reply(HttpListenerContext context, int status, JToken body)
        {
            var bytes = Encoding.UTF8.GetBytes(body.ToString(Formatting.None));
            context.Response.StatusCode = status;
            context.Response.ContentType = "application/json";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.OutputStream.Close();
        }
    }
}
