/*
 * Builds an end-to-end EVC test environment and tears it down again. The constructor picks an
 * unused loopback port, builds an EvcServer on it, and writes an appSettings file aimed at that
 * port. It also picks a unique employer id and starts a timer that dismisses dialogs. Join hands
 * the written settings to a controller, and Employee and PayPeriod build records stamped with the
 * fixture's employer. Dispose undoes the setup: timer, server, settings file, then cached employer
 * files.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Brarozo.Payroll.Components.EVC.Models;
using Brarozo.Payroll.Components.EVC.UI;

namespace Publishers.Tests
{
    /// <summary>
    /// An EVC replacement server on a free loopback port, a settings file pointing the EVC code
    /// at it (loaded through LoadAlternateConfiguration), and a closer for the dialogs the jobs
    /// leave open.
    /// </summary>
    internal sealed class EvcFixture : IDisposable
    {
        private readonly string configFile;
        /// <summary>
        /// A Windows Forms timer's Tick runs on the UI thread whenever messages are pumped,
        /// including inside a modal dialog's loop, so it can act while a job blocks in ShowDialog.
        /// </summary>
        private readonly Timer closer = new Timer { Interval = 200 };

        public EvcFixture(int batchSize = 1000, bool start = true)
        {
            // Port 0 asks the OS for any unused port; the listener is stopped at once so the port
            // is released for the server to bind.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            Server = new EvcServer.EvcServer(port, "test-id", "test-secret");
            // With start false, nothing is listening on the port the settings file points at.
            if (start) Server.Start();
            // ConfigId ties the settings file to this fixture. For example, port 50123 gives
            // "t50123" and a file at the EVCPublisher assembly path plus ".t50123.config".
            ConfigId = "t" + port;
            configFile = typeof(EVCPublisher).Assembly.Location + "." + ConfigId + ".config";
            File.WriteAllText(configFile, $@"<?xml version=""1.0"" encoding=""utf-8""?>
<configuration><appSettings>
<add key=""TestAuthenticationServiceUri"" value=""http://127.0.0.1:{port}/"" />
<add key=""TestAuthenticationServiceClientId"" value=""test-id"" />
<add key=""TestAuthenticationServiceClientSecret"" value=""test-secret"" />
<add key=""TestEmployeeVerificationConnectorURI"" value=""http://127.0.0.1:{port}/"" />
<add key=""BatchSize"" value=""{batchSize}"" />
</appSettings></configuration>");
            // The first 8 hex digits of a fresh Guid make this fixture's employer, and the cache
            // files removed in Dispose, unlikely to collide with another fixture's.
            EmployerId = "er-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // Answers message boxes and closes the dialogs a job shows after its progress form.
            closer.Tick += (s, e) =>
            {
                foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.Visible && !(f is EVCProgressForm)).ToList())
                {
                    if (!Seen.Contains(form)) Seen.Add(form);
                    // Matches a button whose text is OK once accelerator ampersands are removed,
                    // so "&OK" matches; forms without one are closed. A form still open on the
                    // next tick is handled again, but Seen records it only once.
                    var ok = form.Controls.OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == "OK");
                    if (ok != null) ok.PerformClick(); else form.Close();
                }
            };
            closer.Start();
        }

        public EvcServer.EvcServer Server { get; }
        public string ConfigId { get; }
        public string EmployerId { get; }

        /// <summary>The dialogs the closer saw, in order.</summary>
        public System.Collections.Generic.List<Form> Seen { get; } = new System.Collections.Generic.List<Form>();

        public T Join<T>(T controller) where T : EVCPublisherController
        {
            // Initialize runs before the alternate configuration is loaded, so the settings file
            // named by ConfigId is applied to an already initialized controller. The same
            // controller is returned for chaining.
            controller.Initialize(SubmissionMode.DevLive, false, false);
            controller.LoadAlternateConfiguration(ConfigId, SubmissionMode.DevLive);
            return controller;
        }

        /// <summary>
        /// Builds a minimal employee for the fixture's employer; PayrollId is "P" plus the id, e.g.
        /// "7" gives "P7".
        /// </summary>
        public EVCEmployee Employee(string id, string surname = "Smith") => new EVCEmployee
        {
            EmployerId = EmployerId, EmployeeId = id, PayrollId = "P" + id, Surname = surname, Forename = "Jo",
            DateOfBirth = new DateTime(1980, 1, 2), NationalInsuranceNumber = "AB123456C",
            EmploymentInformation = new EVCEmploymentInformation { StartDate = new DateTime(2015, 4, 6) }
        };

        /// <summary>
        /// Pay period for the same employer and payroll id, fixed to tax year 2024 with a monthly
        /// pay date.
        /// </summary>
        public EVCEmployeePayPeriod PayPeriod(string id, int periodNo) => new EVCEmployeePayPeriod
        {
            EmployerId = EmployerId, EmployeeId = id, PayrollId = "P" + id, TaxYear = 2024, PeriodNo = periodNo,
            PayPeriodDetails = new EVCEmployeePayPeriodDetails { PayDate = new DateTime(2024, 4, 30), PayFrequency = PayFrequency.Monthly }
        };

        public void Dispose()
        {
            // Stopping the timer first means no dialog is clicked while the server and files are
            // being removed.
            closer.Dispose();
            Server.Stop();
            File.Delete(configFile);
            // Removes cached files written under this fixture's random EmployerId.
            CacheUtility.DeleteFilesForEmployer(EmployerId);
        }
    }
}
