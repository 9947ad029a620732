/*
 * Describes the user the dashboard runs as: a display name, an optional numeric identifier, a map
 * of permission flags, and default pay frequency, period and tax year. A new instance is named
 * "Unknown", has a null identifier and has every permission set to false.
 */
using System.Collections.Generic;

namespace DaltaRen.UI.Invocation
{
    public class InvocationIdentity
    {
        public enum IdentityPermissions
        {
            /// <summary>
            /// The primary members run from 0 (ConfigureStructure) to 8 (ClientAudit). Each Can…
            /// alias shares a value, so Perrmissions[CanBatches] reads the ConfigureBatch entry;
            /// CanScreenAudit maps to ConfigAudit (7) and CanConfigAudit to ClientAudit (8).
            /// </summary>
            ConfigureStructure = 0x0, ConfigureGroups, ConfigureBatch, ConfigureChecklist, ConfigureVariance, ConfigureReportPacks, ConfigureClientSetup, ConfigAudit, ClientAudit,
            CanStucture = ConfigureStructure, CanGroups = ConfigureGroups, CanBatches = ConfigureBatch, CanChecklists = ConfigureChecklist,
            CanVariance = ConfigureVariance, CanReportPacks = ConfigureReportPacks, CanClientSetup = ConfigureClientSetup, CanScreenAudit = ConfigAudit, CanConfigAudit = ClientAudit
        }

        public InvocationIdentity()
        {
            Name = "Unknown";
            Identifier = null;
            // Nine keys are added, one per distinct enum value, so indexing with any member or
            // alias never throws. Adding an alias here as well would throw as a duplicate key.
            Perrmissions = new Dictionary<IdentityPermissions, bool>();
            Perrmissions.Add(IdentityPermissions.ConfigureStructure, false);
            Perrmissions.Add(IdentityPermissions.ConfigureGroups, false);
            Perrmissions.Add(IdentityPermissions.ConfigureBatch, false);
            Perrmissions.Add(IdentityPermissions.ConfigureChecklist, false);
            Perrmissions.Add(IdentityPermissions.ConfigureVariance, false);
            Perrmissions.Add(IdentityPermissions.ConfigureReportPacks, false);
            Perrmissions.Add(IdentityPermissions.ConfigureClientSetup, false);
            Perrmissions.Add(IdentityPermissions.ConfigAudit, false);
            Perrmissions.Add(IdentityPermissions.ClientAudit, false);
        }

        public string Name { get; set; }

        public int? Identifier { get; set; }

        public Dictionary<IdentityPermissions, bool> Perrmissions { get; set; }

        /// <summary>
        /// Stays '\0' until set, just as the two int defaults below stay 0.
        /// </summary>
        public char DefaultPayFrequency { get; set; }

        public int DefaultPeriod { get; set; }

        public int DefaultTaxYear { get; set; }
    }
}
