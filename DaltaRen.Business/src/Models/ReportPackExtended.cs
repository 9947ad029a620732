/*
 * Report pack with a dirty flag and its own list of reports. Clone copies the listed base settings
 * and IsDirty into a new instance and clones each report one by one, so editing the copy's reports
 * leaves the original's untouched.
 */
using System;
using System.Collections.Generic;
using DaltaRen.Data.Models;

namespace DaltaRen.Business.Models
{
    public class ReportPackExtended : ReportPack, ICloneable
    {
        public bool IsDirty { get; set; }
        public List<ReportPackReport> Reports { get; set; }

        /// <summary>
        /// Reports must be set before this is read; a null list throws.
        /// </summary>
        public int NumberOfReports
        {
            get { return Reports.Count; }
        }

        public override object Clone()
        {
            var clone = new ReportPackExtended
            {
                DefaultSubFolders = base.DefaultSubFolders,
                DistributionEmail = base.DistributionEmail,
                DistributionPrint = base.DistributionPrint,
                DistributionSave = base.DistributionSave,
                EmailAddress = base.EmailAddress,
                EmailBody = base.EmailBody,
                EmailReplyToAddress = base.EmailReplyToAddress,
                EmailSignature = base.EmailSignature,
                EmailSubject = base.EmailSubject,
                ID = base.ID,
                OutputFolder = base.OutputFolder,
                ReportPackTemplateID = base.ReportPackTemplateID,
                ReportPackType = base.ReportPackType,
                UseClientEmailAddress = base.UseClientEmailAddress,
                ZipPassword = base.ZipPassword,
                Zipped = base.Zipped,
                IsDirty = IsDirty
            };

            // The clone always gets a list, empty when the source has none or null, so
            // NumberOfReports works on the clone even when it would throw on the source.
            clone.Reports = new List<ReportPackReport>();
            if (Reports != null && Reports.Count > 0)
            {
                foreach (var report in Reports)
                {
                    clone.Reports.Add((ReportPackReport)report.Clone());
                }
            }

            return clone;
        }
    }
}
