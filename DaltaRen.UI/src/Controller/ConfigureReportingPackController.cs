/*
 * Drives the editing of report pack templates, either global ones (client ID -1) or those stored
 * for one client. The constructor loads the template list and the payroll reports that can be
 * added. UI code then loads or creates a template into ReportPackTemplate and sets
 * ActiveReportPack, which points CurrentReportPack at the matching pack. It then adds or removes
 * reports and calls SaveReportPackTemplate. Saving writes the template, then its packs, then their
 * reports, so each child picks up its parent's new ID, and then writes audit records by comparing
 * against OrigReportPackTemplate. Dirty flags at each of the three levels decide what is inserted
 * or updated.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Linq;
using DaltaRen.Business.Models;
using DaltaRen.Business.Utility;
using DaltaRen.Data.Models;
using DaltaRen.Data.Models.Enums;
using Enums = DaltaRen.Data.Models.Enums;
using DaltaRen.UI.Audit;
using DaltaRen.UI.Invocation;
using System.Drawing.Printing;
using DaltaRen.UI.Controller.Base;


namespace DaltaRen.UI.Controller
{
    /// <summary>
    /// Holds all editing state in public members that the form reads and writes directly; the
    /// methods below act on that shared state rather than on parameters, so the order in which the
    /// form sets members matters.
    /// </summary>
    public class ConfigureReportingPackController : BaseController
    {
        #region Public Properties
        /// <summary>
        /// In template mode without Assigning these are the global templates, otherwise the
        /// client's own. SaveReportPackTemplate appends newly created global templates here, and
        /// DeleteReportPackTemplateExtended removes entries by ID.
        /// </summary>
        public List<ReportPackTemplate> ReportPackTemplates { get; set; }
        /// <summary>
        /// Filled once by the constructor and sorted by report name; it is the source list for
        /// AddSelectedReportsToPack.
        /// </summary>
        public List<ReportRecordFromPayroll> AvailableReports { get; set; }
        /// <summary>
        /// The template being edited. Saving, adding, removing, counting and copying all work on
        /// this object, so it and its ExtendedReportGroups must be set before those calls.
        /// </summary>
        public ReportPackTemplateExtended ReportPackTemplate { get; set; }
        /// <summary>
        /// Baseline that WriteToAudit compares against when saving, so it must be set, with its
        /// packs, before SaveReportPackTemplate is called. Changes are only detected if it holds
        /// separate objects from ReportPackTemplate, since comparing an object with itself finds no
        /// difference.
        /// </summary>
        public ReportPackTemplateExtended OrigReportPackTemplate { get; set; }
        /// <summary>
        /// Set by AddSelectedReportsToPack to the last report it added and cleared by
        /// CreateEmptyTemplate.
        /// </summary>
        public ReportPackReport CurrentReport { get; set; }
        /// <summary>
        /// The pack of ReportPackTemplate whose type equals ActiveReportPack; reassigned by that
        /// property's setter.
        /// </summary>
        public ReportPackExtended CurrentReportPack { get; set; }
        /// <summary>
        /// True when the controller was built with client ID -1. Together with Assigning it decides
        /// which company's templates LoadReportPackTemplates fetches and whether saved templates
        /// join ReportPackTemplates.
        /// </summary>
        public bool TemplateMode;
        public bool ViewOnly;
        /// <summary>
        /// When true in template mode, LoadReportPackTemplates uses the client ID it is given
        /// instead of -1. The constructor runs before this can be set, so the initial list is
        /// always loaded with it false.
        /// </summary>
        public bool Assigning;

        private Enums.ReportPackType _activeReportPack;
        public Enums.ReportPackType ActiveReportPack
        {
            get { return _activeReportPack; }
            // Selecting a pack type re-points CurrentReportPack to the first pack of that type in
            // the current template, or to null when none matches. For example, on a template from
            // CreateEmptyTemplate, setting Bacs selects the second pack. If the template is null
            // or has no packs, CurrentReportPack keeps its old value.
            set
            {
                _activeReportPack = value;
                if (ReportPackTemplate != null && ReportPackTemplate.ExtendedReportGroups != null && ReportPackTemplate.ExtendedReportGroups.Count > 0)
                {
                    this.CurrentReportPack = ReportPackTemplate.ExtendedReportGroups.FirstOrDefault(x => x.ReportPackType == this.ActiveReportPack);
                }
            }
        }

        // Controls the setting sub-events on the ReportPackTemplate user control
        public bool UserControlLoading { get; set; }
        // Controls the initiation of loading setting to the ReportPackTemplate user control
        public bool ReportPackTemplateLoading { get; set; }
        public bool IsDirty { get; set; }
        #endregion

        #region Constructor
        /// <summary>
        /// -1 stands for no client and matches the constructor's default argument.
        /// </summary>
        public int CompanyID = -1;
        /// <summary>
        /// Records the client, derives TemplateMode from it, and loads the template list and then
        /// the available reports. Any exception from loading reaches the caller.
        /// </summary>
        public ConfigureReportingPackController(int clientID = -1)
        {
            try
            {
                CompanyID = clientID;

                TemplateMode = (clientID == -1);
                ReportPackTemplates = LoadReportPackTemplates(clientID);
                // A client with no stored templates gets one unsaved placeholder carrying its
                // CompanyID, so a client's list is not left empty; nothing is written to storage
                // here.
                if (!TemplateMode && ReportPackTemplates.Count == 0)
                {
                    var company = GetCompany(clientID);


                    ReportPackTemplate newTemplate = new ReportPackTemplate();
                    newTemplate.CompanyID = clientID;
                    ReportPackTemplates.Add(newTemplate);
                }
                LoadAvailableReports();
            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion

        #region Private Methods

        #region General methods
        /// <summary>
        /// Starts from the companies matching the selection criteria and keeps only those whose
        /// CISCompany flag is false.
        /// </summary>
        internal List<Company> GetAccessableCompanies(SelectionCriteria selectionCriteria)
        {
            var companies = GetCompaniesForSelection(selectionCriteria);
            return companies.Where(c => !c.CISCompany).ToList();
        }
        public string GetCompanyName(int clientID)
        {
            return GetCompany(clientID).FullName;
        }
        /// <summary>
        /// Passes straight through to the base class lookup.
        /// </summary>
        public Company GetCompany(int clientID)
        {
            var client = base.GetCompany(clientID);

            return client;
        }

        #endregion

        #region Report Pack Template CRUD (CReate / Update / Delete) methods

        /// <summary>
        /// A negative company ID returns null without any lookup; zero and above are queried.
        /// </summary>
        public ReportPackTemplate LoadReportPackTemplateForCompany(int companyID)
        {
            ReportPackTemplate rpt;

            if (companyID >= 0)
            {
                rpt = GetReportPackTemplateForCompany(companyID);
            }
            else
            {
                rpt = null;
            }

            return rpt;
        }

        /// <summary>
        /// An id of 0 gives a fresh empty template stamped with the given company name and ID. Any
        /// other id loads the stored template and builds ExtendedReportGroups by fetching the
        /// extended form of each pack, in ReportGroups order. If no template is found, an empty one
        /// comes back with CompanyID -1 and the company arguments are not applied. Loading a stored
        /// template leaves ActiveReportPack and CurrentReportPack untouched, so callers set
        /// ActiveReportPack afterwards to point CurrentReportPack into it.
        /// </summary>
        public ReportPackTemplateExtended LoadReportPackTemplate(int id, int companyID = -1, string companyName = "")
        {
            ReportPackTemplateExtended t;

            if (id != 0)
            {
                t = GetReportPackTemplateExtended(id);
                if (t != null)
                {
                    foreach (ReportPack pack in t.ReportGroups)
                    {
                        // The list is created inside the loop, so a template that comes back with
                        // a null list and no packs keeps ExtendedReportGroups null; the
                        // ActiveReportPack setter tolerates that.
                        if (t.ExtendedReportGroups == null) t.ExtendedReportGroups = new List<ReportPackExtended>();
                        // Each pack is fetched again by ID, which is how its Reports list is
                        // obtained.
                        t.ExtendedReportGroups.Add(GetReportPackExtended(pack.ID));
                    }
                }
                else
                {
                    t = this.CreateEmptyTemplate();
                }
            }
            else
            {
                t = this.CreateEmptyTemplate();
                t.CompanyName = companyName;
                t.CompanyID = companyID;
            }
            return t;
        }

        /// <summary>
        /// Builds four packs (Payslip, Bacs, Pension, Miscellaneous) twice: once as base ReportPack
        /// records and once as extended packs with empty Reports lists. Each defaults to print-only
        /// distribution, the default email subject and body, and blank folders, passwords and
        /// addresses. No MailMergeReports pack is created. As a side effect it resets
        /// ActiveReportPack and CurrentReport on the controller.
        /// </summary>
        public ReportPackTemplateExtended CreateEmptyTemplate()
        {
            ReportPackTemplateExtended newExTemp = new ReportPackTemplateExtended();
            newExTemp.ReportGroups = new List<ReportPack>();
            newExTemp.ReportGroups.Add(new ReportPack() { ReportPackType = Enums.ReportPackType.Payslip, EmailBody = DefaultEmailBody, EmailSubject = DefaultEmailSubject, DistributionEmail = false, DistributionPrint = true, DistributionSave = false, OutputFolder = "", EmailSignature = "", ZipPassword = "", UseClientEmailAddress = false, EmailAddress = "", EmailReplyToAddress = "" });
            newExTemp.ReportGroups.Add(new ReportPack() { ReportPackType = Enums.ReportPackType.Bacs, EmailBody = DefaultEmailBody, EmailSubject = DefaultEmailSubject, DistributionEmail = false, DistributionPrint = true, DistributionSave = false, OutputFolder = "", EmailSignature = "", ZipPassword = "", UseClientEmailAddress = false, EmailAddress = "", EmailReplyToAddress = "" });
            newExTemp.ReportGroups.Add(new ReportPack() { ReportPackType = Enums.ReportPackType.Pension, EmailBody = DefaultEmailBody, EmailSubject = DefaultEmailSubject, DistributionEmail = false, DistributionPrint = true, DistributionSave = false, OutputFolder = "", EmailSignature = "", ZipPassword = "", UseClientEmailAddress = false, EmailAddress = "", EmailReplyToAddress = "" });
            newExTemp.ReportGroups.Add(new ReportPack() { ReportPackType = Enums.ReportPackType.Miscellaneous, EmailBody = DefaultEmailBody, EmailSubject = DefaultEmailSubject, DistributionEmail = false, DistributionPrint = true, DistributionSave = false, OutputFolder = "", EmailSignature = "", ZipPassword = "", UseClientEmailAddress = false, EmailAddress = "", EmailReplyToAddress = "" });
            newExTemp.ExtendedReportGroups = new List<ReportPackExtended>();
            newExTemp.ExtendedReportGroups.Add(new ReportPackExtended() { ReportPackType = Enums.ReportPackType.Payslip, EmailBody = DefaultEmailBody, EmailSubject = DefaultEmailSubject, DistributionEmail = false, DistributionPrint = true, DistributionSave = false, OutputFolder = "", EmailSignature = "", ZipPassword = "", UseClientEmailAddress = false, EmailAddress = "", EmailReplyToAddress = "", Reports = new List<ReportPackReport>() });
            newExTemp.ExtendedReportGroups.Add(new ReportPackExtended() { ReportPackType = Enums.ReportPackType.Bacs, EmailBody = DefaultEmailBody, EmailSubject = DefaultEmailSubject, DistributionEmail = false, DistributionPrint = true, DistributionSave = false, OutputFolder = "", EmailSignature = "", ZipPassword = "", UseClientEmailAddress = false, EmailAddress = "", EmailReplyToAddress = "", Reports = new List<ReportPackReport>() });
            newExTemp.ExtendedReportGroups.Add(new ReportPackExtended() { ReportPackType = Enums.ReportPackType.Pension, EmailBody = DefaultEmailBody, EmailSubject = DefaultEmailSubject, DistributionEmail = false, DistributionPrint = true, DistributionSave = false, OutputFolder = "", EmailSignature = "", ZipPassword = "", UseClientEmailAddress = false, EmailAddress = "", EmailReplyToAddress = "", Reports = new List<ReportPackReport>() });
            newExTemp.ExtendedReportGroups.Add(new ReportPackExtended() { ReportPackType = Enums.ReportPackType.Miscellaneous, EmailBody = DefaultEmailBody, EmailSubject = DefaultEmailSubject, DistributionEmail = false, DistributionPrint = true, DistributionSave = false, OutputFolder = "", EmailSignature = "", ZipPassword = "", UseClientEmailAddress = false, EmailAddress = "", EmailReplyToAddress = "", Reports = new List<ReportPackReport>() });

            // -1 marks the template as global. LoadReportPackTemplate overwrites it when a client
            // is supplied.
            newExTemp.CompanyID = -1;


            // Everything is marked dirty so the first SaveReportPackTemplate writes the template
            // and all four packs even if the user changes nothing; no IDs are assigned here.
            newExTemp.IsDirty = true;
            foreach (ReportPackExtended pack in newExTemp.ExtendedReportGroups)
            {
                pack.IsDirty = true;
            }

            // The setter runs against the controller's current ReportPackTemplate, not against
            // newExTemp, which has not been assigned yet. A caller that assigns the result to
            // ReportPackTemplate must set ActiveReportPack again for CurrentReportPack to point
            // into the new template.
            ActiveReportPack = Enums.ReportPackType.Payslip;
            CurrentReport = null;
            return newExTemp;
        }

        /// <summary>
        /// In template mode with Assigning false, the global templates (company -1) are returned
        /// whatever clientID is passed. AssignToClient therefore needs Assigning set first in
        /// template mode; otherwise DeletePackTemplatesAssignedToClient would receive, and delete,
        /// the global templates.
        /// </summary>
        private List<ReportPackTemplate> LoadReportPackTemplates(int clientID)
        {

            try
            {
                if (TemplateMode && !Assigning)
                {
                    return GetReportPackTemplatesByCompanyID(-1).ToList();
                }
                else
                {
                    return GetReportPackTemplatesByCompanyID(clientID).ToList();
                }
            }
            catch (Exception)
            {
                throw;
            }
        }


        #endregion

        #region Available Reports CRUD methods



        /// <summary>
        /// Replaces AvailableReports with a fresh list ordered by ReportName.
        /// </summary>
        private void LoadAvailableReports()
        {


            try
            {
                AvailableReports = GetReportRecordFromPayrollList().OrderBy(x => x.ReportName).ToList();


            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Fetches the payroll report record by ID on every call and returns its IsRTI flag.
        /// </summary>
        public bool IsReportRTIType(int p_id)
        {
            return GetReportRecordFromPayroll(p_id).IsRTI;
        }

        /// <summary>
        /// Copies each selected payroll report into CurrentReportPack as a new ReportPackReport and
        /// returns true if at least one was added. The selection items are cast to
        /// ReportRecordFromPayroll by the foreach, so any other item type throws
        /// InvalidCastException. For example, if two reports are selected and one is already in the
        /// pack, one is added, the result is true, and CurrentReport becomes the new one.
        /// </summary>
        public bool AddSelectedReportsToPack(BaseListBoxControl.SelectedItemCollection selectedReports)
        {
            bool changesMade = false;

            try
            {
                PrinterSettings testprint = new PrinterSettings();

                // Mail merge packs never take reports through this method; for them the result is
                // false.
                if (ActiveReportPack != Enums.ReportPackType.MailMergeReports)
                {
                    // Without a current pack and its Reports list nothing is added and false is
                    // returned; that happens when ActiveReportPack matched no pack.
                    if (CurrentReportPack != null && CurrentReportPack.Reports != null && CurrentReportPack.Reports.Count >= 0)
                    {
                        foreach (ReportRecordFromPayroll rpt in selectedReports)
                        {
                            //if we are trying to add a report twice, ignore and continue
                            if (CurrentReportPack.Reports.Where(r => r.ReportID == rpt.ID).Count() == 0)
                            {

                                string newOutputFolder = string.Empty;

                                // The type code decides the initial folder. For example, "Cheque"
                                // upper-cases to CHEQUE, maps to BankBACS, and gets
                                // DefaultBACSExportPath with its placeholder left unexpanded;
                                // every other section gets an empty folder.
                                if (E32ReportTypeToEnum(rpt.ReportType) == ReportSection.BankBACS)
                                {
                                    newOutputFolder = DefaultBACSExportPath;
                                }
                                else
                                {
                                    newOutputFolder = "";
                                }

                                // For an unsaved pack, CurrentReportPack.ID is not yet a stored
                                // ID. SaveReportPackTemplate re-points ReportPackID to the pack's
                                // real ID before writing the report.
                                ReportPackReport rptToAdd = new ReportPackReport(rpt.ID, CurrentReportPack.ID, rpt.ReportName, rpt.ReportType, newOutputFolder);
                                // RTI reports start with PDF output switched on.
                                if (IsReportRTIType(rptToAdd.ReportID))
                                {
                                    rptToAdd.OutputToPDF = true;
                                }
                                CurrentReportPack.Reports.Add(rptToAdd);
                                changesMade = true;

                                // Duplicates were excluded above, so this lookup by ReportID
                                // returns the report just added.
                                CurrentReport = CurrentReportPack.Reports.FirstOrDefault(r => r.ReportID == rptToAdd.ReportID);
                                CurrentReport.IsDirty = true;

                                // SaveReportPackTemplate checks each level's flag separately, so
                                // flagging the pack and template makes their records get rewritten
                                // as well.
                                CurrentReportPack.IsDirty = true;
                                ReportPackTemplate.IsDirty = true;
                            }


                        }

                    }

                }

                return changesMade;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Removes the selected items, cast to ReportPackReport, from the pack matching
        /// ActiveReportPack. List.Remove matches with the item's Equals, so the selection must
        /// contain the pack's own report objects or ones equal to them. No dirty flag is set.
        /// Removal reaches storage at the next save, which deletes stored reports missing from the
        /// in-memory pack. ReportPackTemplate and its ExtendedReportGroups must be non-null.
        /// </summary>
        public bool RemoveSelectedReportsFromPack(BaseListBoxControl.SelectedItemCollection selectedReports)
        {
            try
            {
                var selectedReportPack = ReportPackTemplate.ExtendedReportGroups.FirstOrDefault(x => x.ReportPackType == this.ActiveReportPack);
                bool changesMade = false;
                foreach (ReportPackReport rpt in selectedReports)
                {
                    if (selectedReportPack != null && selectedReportPack.Reports != null)
                    {
                        selectedReportPack.Reports.Remove(rpt);
                        // Set for every selected item once the pack exists, whether or not Remove
                        // found it.
                        changesMade = true;
                    }
                }

                return changesMade;
            }
            catch (Exception)
            {
                throw;
            }

        }

        /// <summary>
        /// Counts the reports of the pack that matches ActiveReportPack. It gives 0 for the mail
        /// merge type, for a missing pack, and for a null Reports list.
        /// </summary>
        public int NumberOfReportsInPack(DaltaRen.Data.Models.Enums.ReportPackType reportPackType)
        {
            if (this.ActiveReportPack != Enums.ReportPackType.MailMergeReports)
            {
                var selectedReportPack = ReportPackTemplate.ExtendedReportGroups.FirstOrDefault(x => x.ReportPackType == this.ActiveReportPack);
                if (selectedReportPack == null || selectedReportPack.Reports == null) return 0;
                return selectedReportPack.Reports.Count();
            }
            else
            {
                return 0;
            }
        }


        /// <summary>
        /// Maps a payroll report type code to a report section, ignoring case through ToUpper. For
        /// example, "penMulti" becomes PENMULTI and maps to Multi, and any unlisted code maps to
        /// Unknown. A null code throws NullReferenceException.
        /// </summary>
        public ReportSection E32ReportTypeToEnum(string input)
        {
            try
            {
                switch (input.ToUpper())
                {
                    case "PAYSLIP":
                        {
                            return ReportSection.Payslips;
                        }
                    case "BACS":
                    case "CHEQUE":
                    case "CREDITS":
                        {
                            return ReportSection.BankBACS;
                        }
                    case "MULTI":
                    case "PENMULTI":
                        {
                            return ReportSection.Multi;
                        }
                    case "OTHER":
                    case "PENOTHER":
                    case "COMPANY":
                    case "MONTHLY":
                    case "P45":
                    case "STANDARD":
                    case "P14":
                    case "P60":
                    case "YEARLY":
                    case "BUREAU":
                        {
                            return ReportSection.Miscellaneous;
                        }
                    case "SUMMARY":
                    case "PENSUM":
                        {
                            return ReportSection.Summaries;
                        }
                    default:
                        {
                            return ReportSection.Unknown;
                        }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion

        #region ReportPack CRUD methods


        /// <summary>
        /// Persists the whole template tree from the top down and returns true only if every write
        /// and the audit succeed. Any exception is caught and turned into false, so writes that
        /// finished before the failure stay in storage, and the items not yet reached keep their
        /// dirty flags. OrigReportPackTemplate must be set, because the audit step reads it.
        /// </summary>
        public bool SaveReportPackTemplate()
        {
            try
            {


                if (ReportPackTemplate.IsDirty)
                {
                    // An ID below 1 means the template was never stored; the returned ID is
                    // assigned back so the packs written below can reference it.
                    if (ReportPackTemplate.ID < 1)
                    {
                        ReportPackTemplate.ID = CreateReportTemplate(ConvertReportPackTemplateExtendedToBase(ReportPackTemplate));
                       
                        // Only new global templates join the on-screen list; client templates and
                        // assignments do not.
                        if (TemplateMode && !Assigning)
                        {
                            ReportPackTemplates.Add(ConvertReportPackTemplateExtendedToBase(ReportPackTemplate));
                        }
                    }
                    else
                    {
                        UpdateReportPackTemplate(ConvertReportPackTemplateExtendedToBase(ReportPackTemplate));
                    }

                    // Cleared only after the write returned, so an exception leaves the flag set
                    // and a retry writes again.
                    ReportPackTemplate.IsDirty = false;
                }

                // Packs are visited even when the template itself was clean, because any pack or
                // report may be dirty on its own.
                foreach (ReportPackExtended pack in ReportPackTemplate.ExtendedReportGroups)
                {
                    // Packs built before the template had an ID carry a stale template ID; this
                    // syncs it before the pack is written.
                    if (pack.ReportPackTemplateID != ReportPackTemplate.ID)
                    {
                        pack.ReportPackTemplateID = ReportPackTemplate.ID;
                    }

                    if (pack.IsDirty)
                    {
                        if (pack.ID < 1)
                        {
                            pack.ID = CreateReportPack(ConvertReportPackExtendedToBase(pack));
                        }
                        else
                        {
                            UpdateReportPack(ConvertReportPackExtendedToBase(pack));
                        }

                        pack.IsDirty = false;
                    }

                    // Deletes stored reports that are no longer in the in-memory pack. For
                    // example, stored IDs 5, 7 and 9 with in-memory IDs 5 and 9 delete 7. This
                    // runs before new reports are inserted, and unsaved reports have no stored
                    // counterpart, so nothing new is deleted.
                    List<ReportPackReport> packReports = GetReportPackReportsInReportPack(pack.ID);
                    foreach (ReportPackReport report in packReports)
                    {
                        if (pack.Reports.Where(r => r.ID == report.ID).Count() == 0)
                        {
                            DeleteReportPackReport(report.ID);
                        }
                    }

                    // Each report is re-pointed to its pack's current ID first, so reports added
                    // to a pack that was just inserted are written under the new pack ID.
                    foreach (ReportPackReport report in pack.Reports)
                    {
                        if (report.ReportPackID != pack.ID)
                        {
                            report.ReportPackID = pack.ID;
                        }

                        if (report.IsDirty)
                        {
                            if (report.ID < 1)
                            {
                                // The report object itself is passed and receives the ID returned
                                // by the insert.
                                report.ID = CreateReportPackReport(report);
                            }
                            else
                            {
                                UpdateReportPackReport(report);
                            }

                            report.IsDirty = false;
                        }
                    }
                }
                // Runs after all writes, so every new report now has its own stored ID and the
                // ID-keyed dictionaries in WriteToAudit get distinct keys. An exception here is
                // also caught below, so false can be returned after every data write has
                // completed.
                WriteToAudit();
                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Indexes the original and current packs and reports by ID, then derives which reports
        /// were removed, which were added, and which fields changed. Added reports log their
        /// initial settings; reports present on both sides log before-and-after values; passwords
        /// are logged only as the fact of a change. Everything is then written as audit records
        /// over one log connection. Each record is template-level when CompanyName is empty and
        /// pack-level otherwise.
        /// </summary>
        private void WriteToAudit()
        {


            bool _itemFound;
            string _afterText;
            string _beforeText;
            Dictionary<int, ReportPackReport> _origReportPackReports = new Dictionary<int, ReportPackReport>();
            Dictionary<int, ReportPackReport> _updatedReportPackReports = new Dictionary<int, ReportPackReport>();
            List<ReportPackReport> _addedReportPackReports = new List<ReportPackReport>();
            List<ReportPackReport> _removedReportPackReports = new List<ReportPackReport>();
            Dictionary<int, ReportPackExtended> _origReportPacks = new Dictionary<int, ReportPackExtended>();
            Dictionary<int, ReportPackExtended> _updatedReportPacks = new Dictionary<int, ReportPackExtended>();
            List<ReportPackExtended> _changedReportPackPasswords = new List<ReportPackExtended>();
            List<ReportPackReport> _changedReportPasswords = new List<ReportPackReport>();
            // Each tuple holds the field name, the old text, the new text, the template name and
            // the company name; the company name later decides the audit type.
            List<Tuple<string, string, string, string, string>> _auditChanges = new List<Tuple<string, string, string, string, string>>();

            foreach (ReportPackExtended pack in OrigReportPackTemplate.ExtendedReportGroups)
            {
                if (pack.Reports != null && pack.Reports.Count > 0)
                {
                    foreach (ReportPackReport report in pack.Reports)
                    {
                        // Dictionary.Add throws ArgumentException if the same report ID appears
                        // twice across packs; SaveReportPackTemplate catches that and returns
                        // false.
                        _origReportPackReports.Add(report.ID, report);
                    }
                }

                _origReportPacks.Add(pack.ID, pack);
            }
            foreach (ReportPackExtended pack in ReportPackTemplate.ExtendedReportGroups)
            {
                if (pack.Reports != null && pack.Reports.Count > 0)
                {
                    foreach (ReportPackReport report in pack.Reports)
                    {
                        _updatedReportPackReports.Add(report.ID, report);
                    }
                }

                _updatedReportPacks.Add(pack.ID, pack);
            }

            // Removed means present in the original but not now. For example, original {5, 7} and
            // current {5, 9} give 7 as removed, 9 as added, and 5 as compared field by field.
            foreach (KeyValuePair<int, ReportPackReport> report in _origReportPackReports)
            {
                if (!_updatedReportPackReports.ContainsKey(report.Value.ID))
                {
                    _removedReportPackReports.Add(report.Value);
                }
            }

            foreach (KeyValuePair<int, ReportPackReport> report in _updatedReportPackReports)
            {
                ReportPackReport original;
                // For an added report, original is set to the report itself, so the field
                // comparisons below find no differences. Only the initial-settings block and the
                // output format entry, which _itemFound forces, apply to it.
                if (!_origReportPackReports.ContainsKey(report.Value.ID))
                {
                    _addedReportPackReports.Add(report.Value);
                    original = _updatedReportPackReports[report.Value.ID];
                    _itemFound = true;
                }
                else
                {
                    original = _origReportPackReports[report.Value.ID];
                    _itemFound = false;
                }

                //a report newly added to the pack logs its initial settings
                if (_itemFound)
                {
                    // Enum.GetName returns null for a value that is not defined in the enum, which
                    // would be stored as the new value.
                    _auditChanges.Add(new Tuple<string, string, string, string, string>("Sort By", "<Blank>", Enum.GetName(typeof(Enums.ReportOrderBy), report.Value.SortBy), ReportPackTemplate.Name, ReportPackTemplate.CompanyName));
                    _auditChanges.Add(new Tuple<string, string, string, string, string>("Detail Level", "<Blank>", Enum.GetName(typeof(Enums.ReportDetailLevel), report.Value.DetailLevel), ReportPackTemplate.Name, ReportPackTemplate.CompanyName));

                    // These string fields are dereferenced directly, so they must be non-null on
                    // every report; empty values are simply not logged.
                    if (report.Value.PrinterName.Length > 0) _auditChanges.Add(new Tuple<string, string, string, string, string>("Printer", "<Blank>", report.Value.PrinterName, ReportPackTemplate.Name, ReportPackTemplate.CompanyName));
                    if (report.Value.BACSOutputFolder.Length > 0) _auditChanges.Add(new Tuple<string, string, string, string, string>("BACS Output Folder", "<Blank>", report.Value.BACSOutputFolder, ReportPackTemplate.Name, ReportPackTemplate.CompanyName));
                }

                // Only the report goes into this list; no password text reaches the audit.
                if (!original.ReportPassword.Equals(report.Value.ReportPassword))
                {
                    _changedReportPasswords.Add(report.Value);
                }
                if (!original.SortBy.Equals(report.Value.SortBy))
                {
                    _auditChanges.Add(new Tuple<string, string, string, string, string>("Sort By", Enum.GetName(typeof(Enums.ReportOrderBy), original.SortBy), Enum.GetName(typeof(Enums.ReportOrderBy), report.Value.SortBy), ReportPackTemplate.Name, ReportPackTemplate.CompanyName));
                }
                if (!original.DetailLevel.Equals(report.Value.DetailLevel))
                {
                    _auditChanges.Add(new Tuple<string, string, string, string, string>("Detail Level", Enum.GetName(typeof(Enums.ReportDetailLevel), original.DetailLevel), Enum.GetName(typeof(Enums.ReportDetailLevel), report.Value.DetailLevel), ReportPackTemplate.Name, ReportPackTemplate.CompanyName));
                }
                // An existing report whose five output flags all match produces no output format
                // entry.
                if (original.OutputToExcel.Equals(report.Value.OutputToExcel) && original.OutputToExcelDataOnly.Equals(report.Value.OutputToExcelDataOnly) && original.OutputToPDF.Equals(report.Value.OutputToPDF) && original.OutputToPrinter.Equals(report.Value.OutputToPrinter) && original.OutputToWord.Equals(report.Value.OutputToWord) && _itemFound == false)
                {
                    //output format has not changed and report exists so skip this
                }
                else
                {
                    // Builds a comma list and trims the trailing comma. For example, Word and PDF
                    // give "Word,PDF,", which becomes "Word,PDF". For a new report the before text
                    // becomes "<Blank>", and an empty list is shown as "<blank>" below.
                    _beforeText = "";
                    if (original.OutputToWord) _beforeText = _beforeText + "Word,";
                    if (original.OutputToExcel) _beforeText = _beforeText + "Excel,";
                    if (original.OutputToExcelDataOnly) _beforeText = _beforeText + "ExcelDO,";
                    if (original.OutputToPDF) _beforeText = _beforeText + "PDF,";
                    if (original.OutputToPrinter) _beforeText = _beforeText + "Printer,";
                    if (original.UseOpenPayslips) _beforeText = _beforeText + "OpenPayslips,";
                    if (original.UseOpenSpace) _beforeText = _beforeText + "OpenSpace,";
                    if (_itemFound) _beforeText = "<Blank>,"; //the report is new to the pack
                    _beforeText = _beforeText.TrimEnd(',');

                    _afterText = "";
                    if (report.Value.OutputToWord) _afterText = _afterText + "Word,";
                    if (report.Value.OutputToExcel) _afterText = _afterText + "Excel,";
                    if (report.Value.OutputToExcelDataOnly) _afterText = _afterText + "ExcelDO,";
                    if (report.Value.OutputToPDF) _afterText = _afterText + "PDF,";
                    if (report.Value.OutputToPrinter) _afterText = _afterText + "Printer,";
                    if (report.Value.UseOpenPayslips) _afterText = _afterText + "OpenPayslips,";
                    if (report.Value.UseOpenSpace) _afterText = _afterText + "OpenSpace,";
                    _afterText = _afterText.TrimEnd(',');

                    _auditChanges.Add(new Tuple<string, string, string, string, string>("Output Format",
                        _beforeText.Length == 0 ? "<blank>" : _beforeText,
                        _afterText.Length == 0 ? "<blank>" : _afterText,
                        ReportPackTemplate.Name, ReportPackTemplate.CompanyName));
                }

                // Printer and BACS folder changes are logged with empty values shown as "<blank>".
                if (!original.PrinterName.Equals(report.Value.PrinterName))
                {
                    _auditChanges.Add(new Tuple<string, string, string, string, string>("Printer", original.PrinterName.Length == 0 ? "<blank>" : original.PrinterName, report.Value.PrinterName.Length == 0 ? "<blank>" : report.Value.PrinterName, ReportPackTemplate.Name, ReportPackTemplate.CompanyName));
                }
                if (!original.BACSOutputFolder.Equals(report.Value.BACSOutputFolder))
                {
                    _auditChanges.Add(new Tuple<string, string, string, string, string>("BACS Output Folder", original.BACSOutputFolder.Length == 0 ? "<blank>" : original.BACSOutputFolder, report.Value.BACSOutputFolder.Length == 0 ? "<blank>" : report.Value.BACSOutputFolder, ReportPackTemplate.Name, ReportPackTemplate.CompanyName));
                }
            }
            // Only packs present on both sides are compared, so a newly created pack produces no
            // pack-level entries.
            foreach (KeyValuePair<int, ReportPackExtended> pack in _updatedReportPacks)
            {
                if (_origReportPacks.ContainsKey(pack.Value.ID))
                {
                    ReportPackExtended origPack = _origReportPacks[pack.Value.ID];
                    // As with report passwords, only the fact of a zip password change is kept.
                    if (!pack.Value.ZipPassword.Equals(origPack.ZipPassword))
                    {
                        _changedReportPackPasswords.Add(pack.Value);
                    }
                    if (!pack.Value.OutputFolder.Equals(origPack.OutputFolder))
                    {
                        _auditChanges.Add(new Tuple<string, string, string, string, string>("Output Folder", origPack.OutputFolder.Length == 0 ? "<blank>" : origPack.OutputFolder, pack.Value.OutputFolder.Length == 0 ? "<blank>" : pack.Value.OutputFolder, ReportPackTemplate.Name, ReportPackTemplate.CompanyName));
                    }
                    // Any difference in the three distribution flags logs both full sets. For
                    // example, Print before and Email plus Print after give "Print" and
                    // "Email,Print".
                    if (!pack.Value.DistributionEmail.Equals(origPack.DistributionEmail) || !pack.Value.DistributionPrint.Equals(origPack.DistributionPrint) || !pack.Value.DistributionSave.Equals(origPack.DistributionSave))
                    {
                        _beforeText = "";
                        if (origPack.DistributionEmail) _beforeText = _beforeText + "Email,";
                        if (origPack.DistributionPrint) _beforeText = _beforeText + "Print,";
                        if (origPack.DistributionSave) _beforeText = _beforeText + "Save,";
                        _beforeText = _beforeText.TrimEnd(',');


                        _afterText = "";
                        if (pack.Value.DistributionEmail) _afterText = _afterText + "Email,";
                        if (pack.Value.DistributionPrint) _afterText = _afterText + "Print,";
                        if (pack.Value.DistributionSave) _afterText = _afterText + "Save,";
                        _afterText = _afterText.TrimEnd(',');

                        _auditChanges.Add(new Tuple<string, string, string, string, string>("Distribution Type", _beforeText.Length == 0 ? "<blank>" : _beforeText, _afterText.Length == 0 ? "<blank>" : _afterText, ReportPackTemplate.Name, ReportPackTemplate.CompanyName));
                    }
                }
            }


            // One connection for the dashboard log category serves every audit save below and is
            // disposed when the block ends.
            using (System.Data.OleDb.OleDbConnection dbConn = ConnectionHelper.GetConnection(InvocationProperties.InvocationProviderCategories.DashboardLog))
            {
                Audit.Audit ac;
                // One AddReportToTemplate record per added report. Without a company name, it is a
                // template audit and reportpackname holds the template name. With a company name,
                // clientname is added, reportpackname is blank, and Metadata is replaced by
                // "CompanyID,CompanyName", for example "12,Name".
                if (_addedReportPackReports != null && _addedReportPackReports.Count > 0)
                {
                    foreach (ReportPackReport report in _addedReportPackReports)
                    {
                        ac = new DaltaRen.UI.Audit.Audit();
                        if (string.IsNullOrEmpty(ReportPackTemplate.CompanyName))
                        {
                            ac.AuditTypeID = AuditType.ReportPackTemplate;
                        }
                        else
                        {
                            ac.AuditTypeID = AuditType.ReportPack;
                        }
                        ac.AuditActionID = AuditAction.AddReportToTemplate;
                        ac.Metadata = ReportPackTemplate.Name;
                        ac.Data.Add(new AuditData() { AuditID = -1, AuditField = "reportname", AuditFrom = report.Name });
                        if (!string.IsNullOrEmpty(ReportPackTemplate.CompanyName))
                        {
                            ac.Data.Add(new AuditData() { AuditID = -1, AuditField = "clientname", AuditFrom = ReportPackTemplate.CompanyName });
                            ac.Data.Add(new AuditData() { AuditID = -1, AuditField = "reportpackname", AuditFrom = "" });
                            ac.Metadata = ReportPackTemplate.CompanyID + "," + ReportPackTemplate.CompanyName;
                        }
                        else
                        {
                            ac.Data.Add(new AuditData() { AuditID = -1, AuditField = "reportpackname", AuditFrom = ReportPackTemplate.Name });
                        }

                        ac.Save(dbConn);
                    }
                }
                // Same layout as the added records, with the RemoveReportFromTemplate action.
                if (_removedReportPackReports != null && _removedReportPackReports.Count > 0)
                {
                    foreach (ReportPackReport report in _removedReportPackReports)
                    {
                        ac = new DaltaRen.UI.Audit.Audit();
                        if (string.IsNullOrEmpty(ReportPackTemplate.CompanyName))
                        {
                            ac.AuditTypeID = AuditType.ReportPackTemplate;
                        }
                        else
                        {
                            ac.AuditTypeID = AuditType.ReportPack;
                        }
                        ac.AuditActionID = AuditAction.RemoveReportFromTemplate;
                        ac.Metadata = ReportPackTemplate.Name;
                        ac.Data.Add(new AuditData() { AuditID = -1, AuditField = "reportname", AuditFrom = report.Name });
                        if (!string.IsNullOrEmpty(ReportPackTemplate.CompanyName))
                        {
                            ac.Data.Add(new AuditData() { AuditID = -1, AuditField = "clientname", AuditFrom = ReportPackTemplate.CompanyName });
                            ac.Data.Add(new AuditData() { AuditID = -1, AuditField = "reportpackname", AuditFrom = "" });
                            ac.Metadata = ReportPackTemplate.CompanyID + "," + ReportPackTemplate.CompanyName;
                        }
                        else
                        {
                            ac.Data.Add(new AuditData() { AuditID = -1, AuditField = "reportpackname", AuditFrom = ReportPackTemplate.Name });
                        }

                        ac.Save(dbConn);
                    }
                }
                // Same layout again; only the report name marks which report's password changed.
                if (_changedReportPasswords != null && _changedReportPasswords.Count > 0)
                {
                    foreach (ReportPackReport report in _changedReportPasswords)
                    {
                        ac = new DaltaRen.UI.Audit.Audit();
                        if (string.IsNullOrEmpty(ReportPackTemplate.CompanyName))
                        {
                            ac.AuditTypeID = AuditType.ReportPackTemplate;
                        }
                        else
                        {
                            ac.AuditTypeID = AuditType.ReportPack;
                        }
                        ac.AuditActionID = AuditAction.ChangeReportPassword;
                        ac.Metadata = ReportPackTemplate.Name;
                        ac.Data.Add(new AuditData() { AuditID = -1, AuditField = "reportname", AuditFrom = report.Name });
                        if (!string.IsNullOrEmpty(ReportPackTemplate.CompanyName))
                        {
                            ac.Data.Add(new AuditData() { AuditID = -1, AuditField = "clientname", AuditFrom = ReportPackTemplate.CompanyName });
                            ac.Data.Add(new AuditData() { AuditID = -1, AuditField = "reportpackname", AuditFrom = "" });
                            ac.Metadata = ReportPackTemplate.CompanyID + "," + ReportPackTemplate.CompanyName;
                        }
                        else
                        {
                            ac.Data.Add(new AuditData() { AuditID = -1, AuditField = "reportpackname", AuditFrom = ReportPackTemplate.Name });
                        }

                        ac.Save(dbConn);
                    }
                }
                // One record per pack whose zip password changed; unlike the report records, no
                // report name field is added.
                if (_changedReportPackPasswords != null && _changedReportPackPasswords.Count > 0)
                {
                    foreach (ReportPackExtended pack in _changedReportPackPasswords)
                    {
                        ac = new DaltaRen.UI.Audit.Audit();
                        if (string.IsNullOrEmpty(ReportPackTemplate.CompanyName))
                        {
                            ac.AuditTypeID = AuditType.ReportPackTemplate;
                        }
                        else
                        {
                            ac.AuditTypeID = AuditType.ReportPack;
                        }
                        ac.AuditActionID = AuditAction.ChangeReportPackPassword;
                        ac.Metadata = ReportPackTemplate.Name;
                        if (!string.IsNullOrEmpty(ReportPackTemplate.CompanyName))
                        {
                            ac.Data.Add(new AuditData() { AuditID = -1, AuditField = "clientname", AuditFrom = ReportPackTemplate.CompanyName });
                            ac.Data.Add(new AuditData() { AuditID = -1, AuditField = "reportpackname", AuditFrom = "" });
                            ac.Metadata = ReportPackTemplate.CompanyID + "," + ReportPackTemplate.CompanyName;
                        }
                        else
                        {
                            ac.Data.Add(new AuditData() { AuditID = -1, AuditField = "reportpackname", AuditFrom = ReportPackTemplate.Name });
                        }

                        ac.Save(dbConn);
                    }
                }

                // One ModifyReportPack record per collected change, with the field name in one
                // data row and the old and new text as the from and to of another. The type is
                // chosen from Item5, the company name captured in the tuple.
                if (_auditChanges != null && _auditChanges.Count > 0)
                {
                    foreach (System.Tuple<string, string, string, string, string> auditChange in _auditChanges)
                    {
                        ac = new DaltaRen.UI.Audit.Audit();
                        if (string.IsNullOrEmpty(auditChange.Item5))
                        {
                            ac.AuditTypeID = AuditType.ReportPackTemplate;
                        }
                        else
                        {
                            ac.AuditTypeID = AuditType.ReportPack;
                        }
                        ac.AuditActionID = AuditAction.ModifyReportPack;
                        ac.Metadata = ReportPackTemplate.Name;
                        ac.Data.Add(new AuditData() { AuditID = -1, AuditField = "fieldname", AuditFrom = auditChange.Item1 });
                        ac.Data.Add(new AuditData() { AuditID = -1, AuditField = "fieldvalue", AuditFrom = auditChange.Item2, AuditTo = auditChange.Item3 });
                        if (!string.IsNullOrEmpty(auditChange.Item5))
                        {
                            ac.Data.Add(new AuditData() { AuditID = -1, AuditField = "clientname", AuditFrom = ReportPackTemplate.CompanyName });
                            ac.Data.Add(new AuditData() { AuditID = -1, AuditField = "reportpackname", AuditFrom = "" });
                            ac.Metadata = ReportPackTemplate.CompanyID + "," + ReportPackTemplate.CompanyName;
                        }
                        else
                        {
                            ac.Data.Add(new AuditData() { AuditID = -1, AuditField = "reportpackname", AuditFrom = ReportPackTemplate.Name });
                        }
                        ac.Save(dbConn);
                    }
                }
            }
        }

        /// <summary>
        /// Deletes children before parents: each pack's reports, then the pack, then the template
        /// itself. It then clears the template's dirty flag and drops every entry with that ID from
        /// ReportPackTemplates. Null or empty pack and report lists are skipped.
        /// </summary>
        public void DeleteReportPackTemplateExtended(ReportPackTemplateExtended reportPackTemplate)
        {
            if (reportPackTemplate.ExtendedReportGroups != null && reportPackTemplate.ExtendedReportGroups.Count > 0)
            {
                foreach (ReportPackExtended pack in reportPackTemplate.ExtendedReportGroups)
                {
                    if (pack.Reports != null && pack.Reports.Count > 0)
                    {
                        foreach (ReportPackReport report in pack.Reports)
                        {
                            DeleteReportPackReport(report.ID);
                        }
                    }
                    DeleteReportPack(pack.ID);
                }
            }
            DeleteReportPackTemplate(reportPackTemplate.ID);
            reportPackTemplate.IsDirty = false;
            ReportPackTemplates.RemoveAll(x => x.ID == reportPackTemplate.ID);
        }

        /// <summary>
        /// Turns the template being edited into an unsaved copy under a new name. Every ID is reset
        /// to 0 and every level marked dirty, so the next SaveReportPackTemplate inserts a new
        /// tree, because 0 passes the ID &lt; 1 tests, and leaves the stored original untouched.
        /// Nothing is written here.
        /// </summary>
        public void CopyReportPackTemplateExtended(string newName)
        {
            ReportPackTemplate.ID = 0;
            ReportPackTemplate.Name = newName;
            ReportPackTemplate.IsDirty = true;
            if (ReportPackTemplate.ExtendedReportGroups != null && ReportPackTemplate.ExtendedReportGroups.Count > 0)
            {
                foreach (ReportPackExtended pack in ReportPackTemplate.ExtendedReportGroups)
                {
                    pack.ID = 0;
                    pack.ReportPackTemplateID = 0;
                    pack.IsDirty = true;

                    if (pack.Reports != null && pack.Reports.Count > 0)
                    {
                        foreach (ReportPackReport report in pack.Reports)
                        {
                            report.ID = 0;
                            report.ReportPackID = 0;
                            report.IsDirty = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the company's email address. A missing company raises NullReferenceException
        /// with a descriptive message, which AssignToClient catches.
        /// </summary>
        public string LookupClientEmailAddress(int ClientID)
        {
            string result;

            Company comp = GetCompany(ClientID);
            if (comp != null)
            {
                result = comp.EmailAddress;
            }
            else
            {
                throw new NullReferenceException("Unable to find a record for client ID \"" + ClientID.ToString() + "\" in the system database, please contact support.");

            }

            return result;
        }

        /// <summary>
        /// Replaces whatever templates the client has with a copy of the given one. The client's
        /// stored templates are deleted first. The passed object is then reset to IDs of 0, bound
        /// to the client, fitted with the client's email address where a pack asks for it, made the
        /// current template, and saved. The caller's object is changed in place and loses its old
        /// IDs. The deletions happen before the save, so they remain even if the save fails.
        /// </summary>
        public void AssignToClient(ReportPackTemplateExtended reportPackTemplateExtended, int clientID)
        {
            DeletePackTemplatesAssignedToClient(clientID);

            reportPackTemplateExtended.ID = 0;
            reportPackTemplateExtended.CompanyID = clientID;
            reportPackTemplateExtended.IsDirty = true;

            if (reportPackTemplateExtended.ExtendedReportGroups != null)
            {
                foreach (ReportPackExtended pack in reportPackTemplateExtended.ExtendedReportGroups)
                {
                    pack.ID = 0;
                    pack.ReportPackTemplateID = 0;
                    pack.IsDirty = true;

                    if (pack.UseClientEmailAddress)
                    {
                        string ClientEmailAddress;

                        try
                        {
                            // A failed lookup yields an empty address instead of stopping the
                            // assignment.
                            ClientEmailAddress = LookupClientEmailAddress(clientID);
                        }
                        catch (Exception)
                        {
                            ClientEmailAddress = String.Empty;
                        }

                        pack.EmailAddress = ClientEmailAddress;

                    }


                    if (pack.Reports != null)
                    {
                        foreach (ReportPackReport report in pack.Reports)
                        {
                            report.ID = 0;
                            report.ReportPackID = 0;
                            report.IsDirty = true;
                        }
                    }
                }
            }

            // Saving works only on ReportPackTemplate, so the copy must become the current
            // template first.
            ReportPackTemplate = reportPackTemplateExtended;

            SaveReportPackTemplate();
        }

        /// <summary>
        /// Each stored template is loaded in extended form so its packs and reports are known, then
        /// removed down the tree. LoadReportPackTemplate may call CreateEmptyTemplate for a
        /// template it cannot find, which also resets ActiveReportPack and CurrentReport.
        /// </summary>
        private void DeletePackTemplatesAssignedToClient(int clientID)
        {
            List<ReportPackTemplate> reportPackTemplates = LoadReportPackTemplates(clientID);
            if (reportPackTemplates != null && reportPackTemplates.Count > 0)
            {
                ReportPackTemplateExtended reportPackTemplate;

                foreach (ReportPackTemplate rpt in reportPackTemplates)
                {
                    reportPackTemplate = LoadReportPackTemplate(rpt.ID);
                    DeleteReportPackTemplateExtended(reportPackTemplate);
                }
            }
        }
        #endregion

        #endregion

        #region Public Statics

        /// <summary>
        /// Placeholder tokens offered for mail merge text; nothing in this class substitutes them.
        /// </summary>
        public static readonly List<string> MailMergrParameters = new List<string>() { "<APPPATH>", "<Client Number>", "<Client>", "<Year>", "<Frequency>", "<Period>", "<Report Pack Name>" };
        /// <summary>
        /// Initial folder that AddSelectedReportsToPack gives reports in the BankBACS section; the
        /// angle-bracket token is stored unexpanded.
        /// </summary>
        public static readonly string DefaultBACSExportPath = "<Program installation folder>\\BACS Output";
        /// <summary>
        /// Export path patterns with unexpanded tokens; the subfolder pattern is the client, year,
        /// frequency and period tail of the full path.
        /// </summary>
        public static readonly string DefaultPackExportPath = "<Program installation folder>\\DaltaRen Reports\\<Client Name>\\<Year YY-YY+1>\\<Frequency>\\<Period>";
        public static readonly string DefaultSubfoldersPackExportPath = "\\<Client Name>\\<Year YY-YY+1>\\<Frequency>\\<Period>";
        /// <summary>
        /// Default subject and body given to every pack by CreateEmptyTemplate, with their tokens
        /// left in the text.
        /// </summary>
        public static readonly string DefaultEmailSubject = "<Report Pack Name> for <Client Name> <Year> <Frequency> <Period>.";
        public static readonly string DefaultEmailBody = "See attached files for <Report Pack Name> for <Client> <Year> <Frequency> <Period>. ";
        #endregion
    }
}
