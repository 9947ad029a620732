using Microsoft.Experimental.IdentityModel.Clients.ActiveDirectory;
using Newtonsoft.Json;
using RemoteEntryWebModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;

namespace RemoteEntryPayrollModule
{
    /// <summary>
    /// Keeps track of the current Remote Payroll Entry application startup settings.
    /// </summary>
    public class RPESysSettings : ICloneable
    {
        /// <summary>
        /// Gets and sets a list of payrolls that exist
        /// in the central system
        /// </summary>
        public List<Payroll> Payrolls { get; set; }

        /// <summary>
        /// Gets and sets the username for the current user
        /// </summary>
        public string Username { get; set; }

        /// <summary>
        /// Gets and sets the password for the current user
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// Gets and sets whether or not an offline password has been configured for the current session
        /// </summary>
        public bool OfflinePasswordConfigured { get; set; }

        /// <summary>
        /// Allows the all for retrieving and storing of the last PID used by the user
        /// </summary>
        public string LastPayrollPIDUsed { get; set; }

        /// <summary>
        /// Gets and sets the last date refreshed from the central system
        /// </summary>
        public DateTime LastRefreshDateTime { get; set; }

        public List<ScreenSettings> ScreenSettings { get; set; }

        public void RemovePassword()
        {
            // The flag is cleared together with the password so the settings never report an
            // offline password that is no longer held.
            this.OfflinePasswordConfigured = false;
            this.Password = null;
        }

        public object Clone()
        {
            // MemberwiseClone copies fields shallowly, so ScreenSettings and the other reference
            // members stay shared with this instance; only Payrolls is rebuilt below.
            RPESysSettings rPESysSettings = (RPESysSettings) this.MemberwiseClone();

            // A null Payrolls list stays null in the copy.
            if (this.Payrolls != null)
            {
                rPESysSettings.Payrolls = new List<Payroll>();
                foreach (Payroll payroll in this.Payrolls)
                {
                    Payroll p = (Payroll) payroll.Clone();
                    // Periods are dropped from each copied payroll, so a cloned settings object
                    // never carries period data.
                    p.Periods = null;

                    rPESysSettings.Payrolls.Add(p);
                }
            }

            return rPESysSettings;
        }
    }
}
