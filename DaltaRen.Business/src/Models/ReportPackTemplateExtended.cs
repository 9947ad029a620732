/*
 * Report pack template that carries a dirty flag, a company name and two lists of report groups,
 * plain and extended. Clone builds a copy whose lists hold clones of each group, so edits to one
 * side's groups do not reach the other.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DaltaRen.Data.Models;

namespace DaltaRen.Business.Models
{
    public class ReportPackTemplateExtended : ReportPackTemplate, ICloneable
    {
        public bool IsDirty { get; set; }
        public string CompanyName { get; set; }
        
        public List<ReportPack> ReportGroups { get; set; }
        public List<ReportPackExtended> ExtendedReportGroups { get; set; }

        /// <summary>
        /// Sums the report counts of the extended groups; throws if this list, or any group's
        /// Reports, is null.
        /// </summary>
        public int TotalNumberOfReports
        {
            get { return ExtendedReportGroups.Sum(item => item.NumberOfReports); }
        }

        public object Clone()
        {
            // Only IsDirty, CompanyName and the two lists are set on the clone; no property
            // inherited from ReportPackTemplate is copied.
            var clone = new ReportPackTemplateExtended
            {
                IsDirty = IsDirty,
                CompanyName = CompanyName
            };

            clone.ReportGroups = new List<ReportPack>();

            if (ReportGroups != null && ReportGroups.Count > 0)
            {
                foreach (var reportGroup in ReportGroups)
                {
                    clone.ReportGroups.Add((ReportPack)reportGroup.Clone());
                }
            }

            clone.ExtendedReportGroups = new List<ReportPackExtended>();
            if (ExtendedReportGroups != null && ExtendedReportGroups.Count > 0)
            {
                foreach (ReportPackExtended reportGroup in ExtendedReportGroups)
                {
                    // Each group is cloned through ReportPackExtended.Clone, so its reports are
                    // copied as well.
                    clone.ExtendedReportGroups.Add((ReportPackExtended)reportGroup.Clone());
                }
            }

            return clone;
        }
	}
}
