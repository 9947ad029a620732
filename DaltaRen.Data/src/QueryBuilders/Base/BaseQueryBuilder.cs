/*
 * Provides the shared base for query builders. The constructor fills a protected dictionary with
 * one EntitySpecification per repository type name, so subclasses can look up entries by that full
 * name string. The class also declares a numbered set of named read queries and overridable
 * delimiters for string and date-time values. It adds a helper that rewrites field names found in
 * an alias list into the matching field names. Each builder instance builds its own dictionary,
 * and the base constructor runs before any subclass constructor, so entitySpecs is filled before
 * subclass code can use it.
 */
using System;
using System.Collections.Generic;

namespace DaltaRen.Data.QueryBuilders.Base
{
    /// <summary>
    /// Abstract, so it is only ever created through a derived builder, which inherits the filled
    /// dictionary and the helpers below.
    /// </summary>
    public abstract class BaseQueryBuilder
    {
        /// <summary>
        /// Dictionary of entity specifications
        /// </summary>
        protected Dictionary<string, EntitySpecification> entitySpecs = new Dictionary<string, EntitySpecification>();

        /// <summary>
        /// Named read queries. All read queries that represent an operation on the database not just a view.
        /// </summary>
        public enum NamedReadQuerries
        {
            /// <summary>
            /// Each member has an explicit number, so adding a member in the middle or reordering
            /// the list does not change the values of the others. New members need a number not
            /// already used here.
            /// </summary>
            ErrorsCount = 0,
            WarningsCount = 1,
            UpdateAssignedCompanies = 2,
            UserAssignedCompanies = 3,
            UserAssignedCompaniesForPeriod = 4,
            UserReAssignedCompaniesForPeriod = 5,
            CompanyAssignment = 6,
            CompanyTempAssignment = 7,
            CompaniesList = 8,
            HasUserGroupDefaultPermissions = 9,
            AllCompaniesExcludingRestricted = 10,
            UserCompanyPermissions = 11,
            UserCompanyRestrictions = 12,
            HasPermission = 13,
            ErrorsList = 14,
            WarningsList = 15,
            OperatorPeriodTasksSummaryByTask = 16,
            OperatorPeriodTasksSummaryByClient = 17,
            ClientTasksSummary = 18,
            ClientPayDate = 19,
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public BaseQueryBuilder()
        {
            //Establish list of available repositories & entities
            entitySpecs.Add("DaltaRen.Data.Repositories.BatchRepository", new EntitySpecification("DaltaRen.Data.Repositories.BatchRepository"));
            // Dictionary.Add throws ArgumentException on a key that is already present, so a
            // repeated key anywhere in this list would make every builder's construction fail.
            entitySpecs.Add("DaltaRen.Data.Repositories.BatchTaskRepository", new EntitySpecification("DaltaRen.Data.Repositories.BatchTaskRepository"));
            entitySpecs.Add("DaltaRen.Data.Repositories.ChecklistRepository", new EntitySpecification("DaltaRen.Data.Repositories.ChecklistRepository"));
            entitySpecs.Add("DaltaRen.Data.Repositories.ChecklistTaskRepository", new EntitySpecification("DaltaRen.Data.Repositories.ChecklistTaskRepository"));
            entitySpecs.Add("DaltaRen.Data.Repositories.CompanyChecklistRepository", new EntitySpecification("DaltaRen.Data.Repositories.CompanyChecklistRepository"));
            entitySpecs.Add("DaltaRen.Data.Repositories.CompanyGroupCompanyRepository", new EntitySpecification("DaltaRen.Data.Repositories.CompanyGroupCompanyRepository"));
            entitySpecs.Add("DaltaRen.Data.Repositories.CompanyGroupRepository", new EntitySpecification("DaltaRen.Data.Repositories.CompanyGroupRepository"));
            entitySpecs.Add("DaltaRen.Data.Repositories.CompanyRepository", new EntitySpecification("DaltaRen.Data.Repositories.CompanyRepository"));
            entitySpecs.Add("DaltaRen.Data.Repositories.CompanyAssignmentRepository", new EntitySpecification("DaltaRen.Data.Repositories.CompanyAssignmentRepository"));
            entitySpecs.Add("DaltaRen.Data.Repositories.RunBatchCompanyRepository", new EntitySpecification("DaltaRen.Data.Repositories.RunBatchCompanyRepository"));
            entitySpecs.Add("DaltaRen.Data.Repositories.RunBatchCompanyTaskRepository", new EntitySpecification("DaltaRen.Data.Repositories.CompanyRepository"));
            entitySpecs.Add("DaltaRen.Data.Repositories.RunBatchRepository", new EntitySpecification("DaltaRen.Data.Repositories.RunBatchRepository"));
            entitySpecs.Add("DaltaRen.Data.Repositories.TaskRepository", new EntitySpecification("DaltaRen.Data.Repositories.TaskRepository"));
            entitySpecs.Add("DaltaRen.Data.Repositories.TaskTypeRepository", new EntitySpecification("DaltaRen.Data.Repositories.TaskTypeRepository"));
            entitySpecs.Add("DaltaRen.Data.Repositories.UserRepository", new EntitySpecification("DaltaRen.Data.Repositories.UserRepository"));
            
            // Lookups index the dictionary by the key string. The name passed to
            // EntitySpecification is a separate argument and does not take part in the lookup.
            entitySpecs.Add("DaltaRen.Data.Repositories.ReportPackReportRepository", new EntitySpecification("DaltaRen.Data.Repositories.ReportPackReportRepository"));
            entitySpecs.Add("DaltaRen.Data.Repositories.ReportPackRepository", new EntitySpecification("DaltaRen.Data.Repositories.ReportPackRepository"));
            entitySpecs.Add("DaltaRen.Data.Repositories.ReportPackTemplateRepository", new EntitySpecification("DaltaRen.Data.Repositories.ReportPackTemplateRepository"));
            entitySpecs.Add("DaltaRen.Data.Repositories.ReportRecordFromPayrollRepository", new EntitySpecification("DaltaRen.Data.Repositories.ReportRecordFromPayrollRepository"));
                        
            entitySpecs.Add("DaltaRen.Data.Repositories.UserSettingsRepository", new EntitySpecification("DaltaRen.Data.Repositories.UserSettings"));
            entitySpecs.Add("DaltaRen.Data.Repositories.ErrorWarningRepository", new EntitySpecification("DaltaRen.Data.Repositories.ErrorWarning"));
            entitySpecs.Add("DaltaRen.Data.Repositories.ConfigAuditRepository", new EntitySpecification("DaltaRen.Data.Repositories.ConfigAudit"));
            entitySpecs.Add("DaltaRen.Data.Repositories.ClientAuditRepository", new EntitySpecification("DaltaRen.Data.Repositories.ClientAudit"));
            entitySpecs.Add("DaltaRen.Data.Repositories.HMRCMessageRepository", new EntitySpecification("DaltaRen.Data.Repositories.HMRCMessageRepository"));
            entitySpecs.Add("DaltaRen.Data.Repositories.CompanyChecklistTaskRepository", new EntitySpecification("DaltaRen.Data.Repositories.CompanyChecklistTaskRepository"));
            entitySpecs.Add("DaltaRen.Data.Repositories.ChecklistTaskAuditRepository", new EntitySpecification("DaltaRen.Data.Repositories.ChecklistTaskAuditRepository"));
            entitySpecs.Add("DaltaRen.Data.Repositories.ChecklistAssignmentRepository", new EntitySpecification("DaltaRen.Data.Repositories.ChecklistAssignmentRepository"));
            entitySpecs.Add("DaltaRen.Data.Repositories.TaskListRepository", new EntitySpecification("DaltaRen.Data.Repositories.TaskListRepository"));
            entitySpecs.Add("DaltaRen.Data.Repositories.TaskLogRepository", new EntitySpecification("DaltaRen.Data.Repositories.TaskLogRepository"));
            entitySpecs.Add("DaltaRen.Data.Repositories.ClientListRepository", new EntitySpecification("DaltaRen.Data.Repositories.ClientListRepository"));
            entitySpecs.Add("DaltaRen.Data.Repositories.CompanyVariancesRepository", new EntitySpecification("DaltaRen.Data.Repositories.CompanyVariancesRepository"));
            entitySpecs.Add("DaltaRen.Data.Repositories.VarianceTemplateRepository", new EntitySpecification("DaltaRen.Data.Repositories.VarianceTemplateRepository"));
            entitySpecs.Add("DaltaRen.Data.Repositories.VarianceTemplateVariancesRepository", new EntitySpecification("DaltaRen.Data.Repositories.VarianceTemplateVariancesRepository"));
            entitySpecs.Add("DaltaRen.Data.Repositories.VarianceRepository", new EntitySpecification("DaltaRen.Data.Repositories.VarianceRepository"));
        }

        /// <summary>
        /// String field delimater property
        /// </summary>
        protected virtual string StringDelimater
        {
            // The base returns a single quote. The property is virtual so a derived builder can
            // return a different string.
            get { return "'"; }
        }

        /// <summary>
        /// DateTime field delimater property
        /// </summary>
        protected virtual string DateTimeDelimater
        {
            // The base returns a hash sign. Like the string delimiter, a derived builder can
            // override it.
            get { return "#"; }
        }

        /// <summary>
        /// Create fields aliases if possible.
        /// </summary>
        /// <param name="fields">Text of fields</param>
        /// <param name="fieldlist">List of field names for aliasing</param>
        /// <param name="aliaslist">List of field aliases to be renamed to</param>
        protected void AliasFields(ref string[] fields, string[] fieldlist, string[] aliaslist)
        {
            // The elements of the fields array are rewritten in place. A null fields array throws
            // on Length. A null aliaslist throws on the first field, but if fields is empty the
            // loop body never runs. Example: with fields {"Name","Id"}, aliaslist {"Id","Name"}
            // and fieldlist {"ID_COL"}, "Name" matches alias index 1, but fieldlist has only 1
            // entry, so it stays "Name". "Id" matches index 0 and becomes "ID_COL", giving
            // {"Name","ID_COL"}.
            for (int i = 0; i < fields.Length; i++) //for each field in query
            {
                // The comparison is an exact, case-sensitive string match. Only the first matching
                // alias counts, so a later duplicate in aliaslist is never reached.
                for (int u = 0; u < aliaslist.Length; u++) //for each alias in list
                {
                    if (aliaslist[u] == fields[i]) //if found alias name
                    {
                        // When the matching alias has no entry at the same index in fieldlist, the
                        // field keeps its text. Scanning also stops here, so later aliases are not
                        // tried for this field.
                        if (fieldlist.Length <= u) //if alias list bigger than field list
                            break;
                        else
                        {
                            // The break after the rename means the new value is not compared
                            // against the aliases again, so renames never chain within one call.
                            fields[i] = fieldlist[u]; //rename
                            break;
                        }
                    }
                }
            }
        }

        
    }
}
