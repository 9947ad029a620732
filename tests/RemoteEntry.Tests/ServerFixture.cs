/*
 * Starts the local replacement server on a free loopback port and seeds it with an HR login, one
 * HR company and the product's settings record. It then writes a temporary settings directory
 * whose service URLs all point at that server. Controller() builds a fresh payroll controller from
 * that directory on each call, and Dispose stops the server and deletes the directory.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Newtonsoft.Json.Linq;
using RemoteEntryPayrollModule;
using Xunit;

namespace RemoteEntry.Tests
{
    /// <summary>The replacement server on a free loopback port, and a settings directory pointing at it.</summary>
    public class ServerFixture : IDisposable
    {
        /// <summary>
        /// The server and RPESettings' MaxPageSize share this value, so client and server split
        /// lists into the same 2-item pages.
        /// </summary>
        public const int PageSize = 2;

        public ServerFixture()
        {
            // Binding to port 0 lets the operating system pick a free port, and the probe is then
            // stopped so the server can bind that same port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Server = new RemoteEntryServer.Server(port, "test-key", PageSize) { HRUser = "hr", HRPassword = "secret" };
            Server.HRCompanies.Add(new JObject { ["ID"] = 7, ["Name"] = "Acme Ltd" });
            // The product's schema, as the service holds it.
            Server.Collection("settings").Add(new JObject { ["Name"] = "ralvero", ["Product"] = "RALVERO", ["Version"] = "1.0" });
            Server.Start();

            ConfigDir = Path.Combine(Path.GetTempPath(), "rpe-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(ConfigDir);
            var url = "http://127.0.0.1:" + port + "/";
            File.WriteAllText(Path.Combine(ConfigDir, "RPESettings.json"), new JObject { ["MaxPageSize"] = PageSize, ["LiveServiceUrl"] = url, ["TestServiceUrl"] = url, ["ProductName"] = "Payroll", ["ProductVersion"] = "1.0.0" }.ToString());
            // Unlike the other two settings files, this one is written encrypted with
            // Utils.Encrypt under the passphrase "RemoteEntryPayrollModule", and AadInstance keeps
            // "{0}" as a format slot.
            File.WriteAllText(Path.Combine(ConfigDir, "AzureSettings.json"), Utils.Encrypt(new JObject { ["ClientId"] = "rpe-client", ["AadInstance"] = url + "{0}/", ["Tenant"] = "local", ["SignInPolicyId"] = "B2C_1_SignIn", ["RedirectUri"] = "urn:ietf:wg:oauth:2.0:oob" }.ToString(), "RemoteEntryPayrollModule"));
            File.WriteAllText(Path.Combine(ConfigDir, "HRIntegrationSettings.json"), new JObject { ["BaseURI"] = url + "hr/", ["RequestMethod"] = "Request", ["LookUpMethod"] = "LookUp", ["ProcessMethod"] = "Process", ["SendCalendarsMethod"] = "SendCalendars", ["UnlockPeriodMethod"] = "UnlockPeriod" }.ToString());
            // The token cache file is written to the current directory.
            Environment.CurrentDirectory = ConfigDir;
            Environment.SetEnvironmentVariable("SignInUser", "payroll@acme.test");
            // The sign-in key matches the key the server was built with.
            Environment.SetEnvironmentVariable("SignInKey", "test-key");
        }

        public RemoteEntryServer.Server Server { get; }

        public string ConfigDir { get; }

        public RemoteEntryPayrollController Controller()
        {
            var c = new RemoteEntryPayrollController();
            // The calling test fails at once if the settings directory can't be loaded.
            Assert.True(c.LoadRPESettingsFromDirectory(ConfigDir, false, false));
            return c;
        }

        public void Dispose()
        {
            Server.Stop();
            // The recursive delete also removes the token cache that was written into this
            // directory.
            Directory.Delete(ConfigDir, true);
        }
    }

    /// <summary>
    /// xUnit builds one ServerFixture for all tests in the "server" collection and disposes it
    /// after the last one.
    /// </summary>
    [CollectionDefinition("server")]
    public class ServerCollection : ICollectionFixture<ServerFixture>
    {
    }
}
